using UnityEngine;

// The moves of an avatar.
public class SimpleMove06_Anims : MonoBehaviour {
	// Sit down, and show it to the other players.
	void Sit () {
		GetComponent<Animation>().CrossFade("sit");
		SendMessage("PlayAnimation", "sit");
	}
}
