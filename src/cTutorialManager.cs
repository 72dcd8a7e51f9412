/// Answers whether a tutorial has been completed.

using UnityEngine;

public class cTutorialManager : MonoBehaviour
{
	/// <summary>
	/// Numbered as the save data's tutorial index.
	/// </summary>
	public enum eTutorialIndex
	{
		TUTORIAL_GAMEPLAY_BASICS = 0,
	}

#region Public methods
	public bool IsTutorialCompleted(eTutorialIndex tutorial)
	{
		return cSaveDataComponent_Player.GetInstance().GetSaveData().GetHasCompletedTutorial((int)tutorial);
	}
#endregion
}
