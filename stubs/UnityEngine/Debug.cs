/// Stand-in for the Unity engine, which cannot run here: only the members that the game code calls.

using System;

namespace UnityEngine
{
	/// <summary>
	/// The engine's log, written to the console.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Out.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
