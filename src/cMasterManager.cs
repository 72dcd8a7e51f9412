/// Attach this component to the master object in your first scene.
/// It holds the game's managers, which Unity adds to this object if they are missing.

using UnityEngine;

[RequireComponent(typeof(cCharacterManager))]
[RequireComponent(typeof(cEnvironmentManager))]
[RequireComponent(typeof(cTutorialManager))]
[RequireComponent(typeof(cScoringManager))]
[RequireComponent(typeof(cAchievementManager))]
public class cMasterManager : MonoBehaviour
{
#region Public methods
	/// <summary>
	/// Singleton accessor.
	/// </summary>
	/// <returns>The instance.</returns>
	public static cMasterManager GetInstance()
	{
		return m_sInstance;
	}
#endregion

#region Public members
	public cCharacterManager	m_CharacterManager;
	public cEnvironmentManager	m_EnvironmentManager;
	public cTutorialManager		m_TutorialManager;
	public cScoringManager		m_ScoringManager;
	public cAchievementManager	m_AchievementManager;
#endregion

#region Singleton
	private static cMasterManager m_sInstance = null;
#endregion

#region MonoBehaviour overrides
	/// <summary>
	/// The first instance is the singleton; each manager is the one on this game object.
	/// </summary>
	void Awake()
	{
		if(m_sInstance == null)
		{
			m_sInstance = this;
		}

		m_CharacterManager		= gameObject.GetComponent<cCharacterManager>();
		m_EnvironmentManager	= gameObject.GetComponent<cEnvironmentManager>();
		m_TutorialManager		= gameObject.GetComponent<cTutorialManager>();
		m_ScoringManager		= gameObject.GetComponent<cScoringManager>();
		m_AchievementManager	= gameObject.GetComponent<cAchievementManager>();
	}
#endregion
}
