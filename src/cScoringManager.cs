/// Holds the current score multiplier.

using UnityEngine;

public class cScoringManager : MonoBehaviour
{
#region Public methods
	/// <summary>
	/// Returns the inspector's value unchanged; the scoring test sets it to 2 before Start.
	/// </summary>
	public float GetScoreMultiplier()
	{
		return m_fScoreMultiplier;
	}
#endregion

#region Public members
	[Tooltip("The current score multiplier.")]
	public float m_fScoreMultiplier = 1.0f;
#endregion
}
