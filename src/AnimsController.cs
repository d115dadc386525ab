using UnityEngine;

// The animations of the local player, or of my robot while I have it.
public class AnimsController : MonoBehaviour {
	// Start sending my animations to the other players.
	public void launch_player_anims() {
		SendMessage("StartSendingAnim");
	}

	// Play an animation on my robot, or on me, and send it.
	public void launch_anim(string nom) {
		GameObject _avatar = gameObject;
		if (StaticSwitches.LinkedToRobot) {
			_avatar = GameObject.FindWithTag("myRobot");
		}
		_avatar.GetComponent<Animation>().CrossFade(nom);
		SendMessage("PlayAnimation", nom);
	}
}
