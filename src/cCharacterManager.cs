/// Holds the characters that the scene lists.

using UnityEngine;

public class cCharacterManager : MonoBehaviour
{
#region Public methods
	/// <summary>
	/// Gets the number of characters that the scene lists.
	/// </summary>
	public int GetNumCharacters()
	{
		return m_Characters.Length;
	}
#endregion

#region Public members
	[Tooltip("The characters, in the order of the save data's character index.")]
	public GameObject[] m_Characters = new GameObject[0];
#endregion
}
