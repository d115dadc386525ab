using UnityEngine;

// The seat inside my robot.
public class DB_SeatOnMyOwnRobot : MonoBehaviour {
	// Seat the local player here, then show the button to stand up.
	void OnMouseDown() {
		Seat_player(transform);
		FindObjectOfType<GlobalInterfaceController>().MAJ_Seat_Robot();
	}

	// Put the local player on a seat, as its child.
	public static void Seat_player(Transform seat) {
		Transform _player = GameObject.FindWithTag("Player").transform;
		_player.SetParent(seat);
		_player.position = seat.position;
	}

	// Let the player go.
	public void OffSeat() {
		transform.DetachChildren();
	}
}
