using Sfs2X;

// The SmartFox connection of the logged-in player, kept from one scene to the next.
public static class SFS2X_Connection {
	public static SmartFox Connection;

	// Is the player connected ?
	public static bool IsInitialized {
		get { return Connection != null; }
	}
}
