/// Stand-in for the Unity engine, which cannot run here: the game code names this namespace and
/// uses none of its types.

namespace UnityEngine.UI
{
}
