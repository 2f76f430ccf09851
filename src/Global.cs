/// <summary>
/// Game-wide settings and play state, shared by every script through static fields.
/// </summary>
public class Global {

	// Key that SecurePlayerPrefs encrypts every saved value with.
	public static string PASSWORD = "CarStagesPrefsKey";

	public static string MarkeetLink = "market://details?id=com.example.cargame";
	public static string MoreappsLink = "market://search?q=pub:Example";
	public static string shareSubj = "Car game";
	public static string shareText = "Drive twenty timed stages and fill your garage: " + MarkeetLink;

	public static int currentCar;
	public static int score;
	public static int targetKill;
	public static int targetLap;
	public static int totalLap;
	public static int totalBulletShot;

	public static bool isBulletFired;
	public static bool isGameOver;
	public static bool isGameStarted;
	public static bool isPause;
	public static bool isSuccess;
	public static bool ismainMenu;
	public static bool restartLevel;
	public static bool useSteeringControl;
	public static bool useTimer;
}
