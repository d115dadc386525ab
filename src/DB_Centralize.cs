using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

// Brings the other players to me.
public class DB_Centralize : MonoBehaviour {
	// Hand every other player of my rooms to the interface.
	public void AskOnGamePlayers() {
		GlobalInterfaceController _interface = FindObjectOfType<GlobalInterfaceController>();
		foreach (Room _room in SFS2X_Connection.Connection.JoinedRooms) {
			foreach (User _user in _room.UserList) {
				if (!_user.IsItMe) {
					_interface.Centralize_add_player_to_playerlist(_user.Name, _user.Id.ToString(), _room.Id.ToString());
				}
			}
		}
	}

	// Ask the server to bring this player to me.
	public void PrepareTransfert(Player player) {
		ISFSObject _data = new SFSObject();
		_data.PutUtfString("sfs_ID", player.sfs_ID);
		_data.PutUtfString("room_ID", player.room_ID);
		SFS2X_Connection.Connection.Send(new ExtensionRequest("transfert", _data));
	}
}
