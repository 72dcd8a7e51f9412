/// Stand-in for the Unity engine, which cannot run here: only the members that the game code calls.

using System;

namespace UnityEngine
{
	/// <summary>
	/// The engine's maths helpers.
	/// </summary>
	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static int Abs(int value)
		{
			return Math.Abs(value);
		}

		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}
	}
}
