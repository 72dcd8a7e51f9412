/// Stand-in for the Unity engine, which cannot run here: only the members that the game code calls.

namespace UnityEngine
{
	/// <summary>
	/// A script component; the game object calls its Awake and Start by name.
	/// </summary>
	public class MonoBehaviour : Component
	{
	}
}
