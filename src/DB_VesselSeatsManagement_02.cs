using UnityEngine;

// The great shuttle; its seats are its children.
public class DB_VesselSeatsManagement_02 : MonoBehaviour {
	// Seat the local player on a free seat, then show the button to stand up.
	void OnMouseDown() {
		foreach (Transform _seat in transform) {
			if (_seat.childCount == 0) {
				DB_SeatOnMyOwnRobot.Seat_player(_seat);
				FindObjectOfType<GlobalInterfaceController>().MAJ_Seat_Great_Shuttle(this);
				return;
			}
		}
	}

	// Let the player go.
	public void OffSeat() {
		foreach (Transform _seat in transform) {
			_seat.DetachChildren();
		}
	}
}
