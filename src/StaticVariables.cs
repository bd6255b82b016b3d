/// <summary>
/// Flags shared between scripts: sounds are on and the game unpaused unless something sets them.
/// </summary>
public static class StaticVariables {
	public static bool soundsEnabled = true;
	public static bool game_Pause = false;
	public static bool isTouchPressed = false;
}
