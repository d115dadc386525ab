// Switches kept from one scene to the next.
public static class StaticSwitches {
	// Code of the level, set at login.
	public static string levelCode;
	// True while my robot exists.
	public static bool LinkedToRobot;
}
