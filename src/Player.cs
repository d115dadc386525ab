// Another player of the game, as the server knows it.
public class Player {
	public string username;
	public string sfs_ID;
	public string room_ID;
}
