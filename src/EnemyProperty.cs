using UnityEngine;

public class EnemyProperty : MonoBehaviour {

	/// <summary>
	/// A boss gets no health bar.
	/// </summary>
	public bool IsBoss;
	public int Level;
}
