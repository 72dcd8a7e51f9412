/// Builds the master object as the start does, with its saves in a folder of the test's own.

using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's singletons and the console are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class MasterObjectTest : IDisposable
{
	protected readonly string m_SavePath = Directory.CreateTempSubdirectory().FullName;
	protected GameObject m_Master;

	protected MasterObjectTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", m_SavePath);
	}

	/// <summary>
	/// Starts the first scene anew, after the inspector's changes; the save folder stays.
	/// </summary>
	protected cSaveDataComponent_Player.cSaveDataPlayer StartScene(Action<GameObject> inspector = null)
	{
		if(m_Master != null)
		{
			UnityEngine.Object.DestroyImmediate(m_Master);
		}

		m_Master = Program.BuildMasterObject();
		inspector?.Invoke(m_Master);
		m_Master.SendMessage("Start");

		return cSaveDataComponent_Player.GetInstance().GetSaveData();
	}

	/// <summary>
	/// What the engine's log shows while the action runs.
	/// </summary>
	protected static string Logged(Action action)
	{
		StringWriter log = new StringWriter();
		TextWriter output = Console.Out;
		TextWriter error = Console.Error;
		Console.SetOut(log);
		Console.SetError(log);

		try
		{
			action();
		}
		finally
		{
			Console.SetOut(output);
			Console.SetError(error);
		}

		return log.ToString();
	}

	protected string SaveFile
	{
		get { return Path.Combine(m_SavePath, "cSaveDataComponent_Player.sav"); }
	}

	public void Dispose()
	{
		UnityEngine.Object.DestroyImmediate(m_Master);
		Directory.Delete(m_SavePath, true);
	}
}
