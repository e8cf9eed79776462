using UnityEngine;

/// <summary>
/// On each weapon, a child of the player. isFired is true once the player fires in a level;
/// GunHanddle sets it back to false when a level starts.
/// </summary>
public class Gun : MonoBehaviour {

	public static bool isFired;
	public bool Zooming;
}
