using UnityEngine;

// The seat inside my shuttle.
public class DB_SeatOnMyOwnShuttle : MonoBehaviour {
	// Seat the local player here, then show the button to stand up.
	void OnMouseDown() {
		DB_SeatOnMyOwnRobot.Seat_player(transform);
		FindObjectOfType<GlobalInterfaceController>().MAJ_Seat_Shuttle();
	}

	// Let the player go.
	public void OffSeat() {
		transform.DetachChildren();
	}
}
