using UnityEngine;

// The hearthstone: it brings the player back home.
public class PierreDeFoyer : MonoBehaviour {
	public Vector3 home;

	// Put the player back at its home position.
	public void launch_home() {
		transform.position = home;
	}
}
