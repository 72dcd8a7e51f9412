/// Stand-in for the Unity engine, which cannot run here: only the members that the game code calls.

namespace UnityEngine
{
	/// <summary>
	/// A part of a game object.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}
}
