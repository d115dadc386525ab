using UnityEngine;

// Out of body experience: the ether body of the player.
public class obe : MonoBehaviour {
	public GameObject ether;

	// Show the ether body.
	public void EtherOn() {
		ether.SetActive(true);
	}

	// Hide the ether body.
	public void EtherOff() {
		ether.SetActive(false);
	}
}
