using UnityEngine;

// The camera of the player: it follows the player while it is enabled.
public class WowCamera_003 : MonoBehaviour {
	public Transform target;

	// Stay behind the player.
	void Update () {
		transform.position = target.position + new Vector3(0f, 2f, -5f);
	}
}
