/// The start: does the engine's part for the first scene, which Unity would load. It builds the
/// master object, sets what the scene's inspector holds, and sends Start.

using System;
using System.IO;
using ElneRex.RemoteData;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Builds the master object of the first scene, with its inspector's values, before Start.
	/// </summary>
	public static GameObject BuildMasterObject()
	{
		GameObject master = new GameObject();

		master.AddComponent<cSaveDataComponent_Player>().m_RemoteDataName = "Player";
		master.AddComponent<cMasterManager>().m_CharacterManager.m_Characters = new GameObject[] { new GameObject(), new GameObject(), new GameObject(), new GameObject() };

		cRemoteData remoteData = new cRemoteData();
		remoteData.m_Name = "Player";
		// The remote data server's stand-in: its XML, copied beside the program from stubs/.
		remoteData.m_URL = Path.Combine(AppContext.BaseDirectory, "PlayerRemoteData.xml");
		master.AddComponent<cRemoteDataManager>().m_RemoteDataSets.Add(remoteData);

		return master;
	}

	public static void Main()
	{
		BuildMasterObject().SendMessage("Start");
	}
}
