/// Stand-in for the Unity engine, which cannot run here: only the members that the game code calls.

using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// The running application.
	/// </summary>
	public static class Application
	{
		/// <summary>
		/// The folder where saves are written; the environment variable PERSISTENT_DATA_PATH
		/// points it elsewhere.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SaveData");
			}
		}
	}
}
