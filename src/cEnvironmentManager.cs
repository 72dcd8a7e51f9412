/// Keeps the list of the environments open to play.

using System.Collections.Generic;
using UnityEngine;

public class cEnvironmentManager : MonoBehaviour
{
	/// <summary>
	/// Numbered as the save data's environment index.
	/// </summary>
	public enum eEnvironmentType
	{
	}

#region Public methods
	/// <summary>
	/// Puts the environment in the open list when the save data has it unlocked, and takes it
	/// out when it has not.
	/// </summary>
	public void UpdateAvailableEnvironments(eEnvironmentType environment)
	{
		if(cSaveDataComponent_Player.GetInstance().GetSaveData().GetEnvironmentUnlocked((int)environment))
		{
			m_AvailableEnvironments.Add(environment);
		}
		else
		{
			m_AvailableEnvironments.Remove(environment);
		}
	}
#endregion

#region Public members
	public List<eEnvironmentType> m_AvailableEnvironments = new List<eEnvironmentType>();
#endregion
}
