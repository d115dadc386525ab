using UnityEngine;

// The spells of the local player: its robot, its shuttle, its ray and its aura.
public class DB_PersonalSpells_03 : MonoBehaviour {
	public GameObject robot_prefab;
	public GameObject shuttle_prefab;
	public GameObject ray;
	public GameObject aura;

	// Bring my robot, or take it away.
	public void launch_robot() {
		StaticSwitches.LinkedToRobot = launch_vessel(robot_prefab, "myRobot");
		if (!StaticSwitches.LinkedToRobot) {
			FindObjectOfType<GlobalInterfaceController>().MAJ_Delete_Robot();
		}
	}

	// Bring my shuttle, or take it away.
	public void launch_shuttle() {
		launch_vessel(shuttle_prefab, "myShuttle");
	}

	// Switch the ray on or off.
	public void launch_ray() {
		ray.SetActive(!ray.activeSelf);
	}

	// Switch the aura on or off.
	public void launch_aura() {
		aura.SetActive(!aura.activeSelf);
	}

	// Take my vessel of this tag away (its seat lets me go first), else bring it beside me. True when it is out.
	private bool launch_vessel(GameObject prefab, string tag_vessel) {
		GameObject _vessel = GameObject.FindWithTag(tag_vessel);
		if (_vessel != null) {
			if (transform.IsChildOf(_vessel.transform)) {
				transform.parent.SendMessage("OffSeat");
			}
			Destroy(_vessel);
			return false;
		}
		_vessel = Instantiate(prefab);
		_vessel.SetActive(true);
		_vessel.tag = tag_vessel;
		_vessel.transform.position = transform.position + new Vector3(2f, 0f, 0f);
		return true;
	}
}
