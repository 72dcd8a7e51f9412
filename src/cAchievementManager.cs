/// Checks the player's stats against the achievements' targets.

using UnityEngine;

public class cAchievementManager : MonoBehaviour
{
#region Public methods
	/// <summary>
	/// Called when coins are added or spent. When the coins spent first reach the achievement's
	/// target, the player has a new achievement to see.
	/// </summary>
	public void CoinsSpent()
	{
		if(!m_bCoinsSpentAchieved && HasReachedCoinsSpentTarget())
		{
			m_bCoinsSpentAchieved = true;
			cSaveDataComponent_Player.GetInstance().GetSaveData().SetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_NEW_ACHIEVEMENT_TO_SEE, true);
		}
	}
#endregion

#region Private methods
	private bool HasReachedCoinsSpentTarget()
	{
		return cSaveDataComponent_Player.GetInstance().GetSaveData().GetStatAsInt(cSaveDataComponent_Player.eStats.COINS_SPENT, cSaveDataComponent_Player.eStatType.SAVE_STAT) >= m_nCoinsSpentTarget;
	}
#endregion

#region Public members
	[Tooltip("The coins to spend for the coins-spent achievement.")]
	public int m_nCoinsSpentTarget = 1000;
#endregion

#region Private members
	private bool m_bCoinsSpentAchieved;
#endregion

#region MonoBehaviour overrides
	/// <summary>
	/// Startup code, after the save is loaded: a target reached in an earlier game is not new.
	/// </summary>
	void Start()
	{
		m_bCoinsSpentAchieved = HasReachedCoinsSpentTarget();
	}
#endregion
}
