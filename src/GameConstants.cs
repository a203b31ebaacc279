/*
 * Holds static settings and game state that every scene shares: ad and store identifiers, the
 * current level and mode, per-level counters and flags, and string keys used with PlayerPrefs.
 * Static fields keep their values across scene loads for the life of the app, so
 * GamePlayManager.Start resets the per-level ones itself.
 */
using UnityEngine;

public static class GameConstants
{


	//AdMob ID
	public static string AdmobRewardedVideoID = "YOUR_ADMOB_ANDROID_REWARDED_VIDEO_ID";
	/// <summary>
	/// The Android Unity Ads ID above is the one GamePlayManager.Start passes to
	/// Advertisement.Initialize.
	/// </summary>
	public static string AdmobIOSRewardedVideoID = "YOUR_ADMOB_IOS_REWARDED_VIDEO_ID";

	// Unity Ads ID
	public static string UnityAndroidAdID = "YOUR_UNITY_ANDROID_GAME_ID";
	public static string UnityIOSAdID = "YOUR_UNITY_IOS_GAME_ID";

	// Current Playing Package Name
	public static string packageName = "com.example.beach.buggy.car.death.racer.ultimate.war";

	// Marketing Package Name
	public static string marketingPackageName = "com.example.driving.academy.parking.simulator";

	// Marketing Link To Get More Apps
	public static string moreAppsLink  = "https://play.google.com/store/apps/developer?id=Sample+Games";

	// Current Playing Package Link To Rate Us
	public static string rateUsLink = "https://play.google.com/store/apps/details?id="+packageName;

	// Marketing App Link
	public static string marketingLink = "https://play.google.com/store/apps/details?id="+marketingPackageName;

	//App End

	public static int activeLevel = 1;
	public static int activeMode = 1;
	public static string position = "position";
	public static int parkingCount = 0;
	public static int bombCount = 0;
	/// <summary>
	/// Counter for toggleRatePanel, which considers the rate panel on every third completion: when
	/// this reaches 2 it is reset to 0.
	/// </summary>
	public static int rateUsCount = 0;
	public static bool isLevelComplete = false;
	public static bool isLevelFail = false;
	/// <summary>
	/// Alternates between 1 and 2 at each fail or win screen in GamePlayManager and picks which ad
	/// network is shown, so successive endings switch networks.
	/// </summary>
	public static int toggleAdCheck = 1;
	/// <summary>
	/// Kills in the current level. EnemyAI.Damage raises it once per enemy, and
	/// GamePlayManager.Update compares it with each level's target.
	/// </summary>
	public static int enemyDeadCount= 0;
	public static int bulletCount = 0;
	public static int hitCount = 0;
	public static bool isAlert = false;
	public static bool isRoboActive = false;
	public static bool isLapsActive = false;
	public static int isEnemyPassed = 0;
	public static int isPlayerPassed = 0;
	public static bool firstObjectiveCleared  = false;
	public static bool secondObjectiveCleared = false;
	public static bool thirdObjectiveCleared = false;
	public static bool fourthObjectiveCleared = false;
	public static bool fifthObjectiveCleared = false;
	public static bool playerPassed = false;
	public static string removeAds= "removeAds";
	/// <summary>
	/// Set while paused and kept set for 0.4 s after resume.
	/// </summary>
	public static bool pauseCheck = false;
	public static bool invectorPauseCheck = false;
	public static bool enemyDeadCheck = false;
	public static bool lastEnemyCheck = false;
	public static int activeCharacter = 1;
	public static int[] riderCount = { 1, 1, 2, 1, 2, 2, 3, 2, 3, 2, 3, 1, 4, 5, 5 };
	public static int[] currentPosition= {1};
	/// <summary>
	/// False while the fork slider is held, which lets ForkLifterController rotate the fork.
	/// </summary>
	public static bool entryCheck = false;
	/// <summary>
	/// PlayerPrefs key that stores the highest unlocked level; nextLevel reads it with a default of
	/// 0.
	/// </summary>
	public static string unlockedLevels = "unlockedLevels";
	/// <summary>
	/// PlayerPrefs key set to 1 once the rating link is opened; after that toggleRatePanel no
	/// longer shows the panel.
	/// </summary>
	public static string rateUs = "rateUs";
	public static string car1 = "car1";
	public static string car2 = "car2";
	public static string car3 = "car3";
	public static string startCheck = "startCheck";
	public static float throttle = 0f;
	public static bool drillerCheck = false;
	public static bool snowCheck = false;
	public static bool basketCheck = false;
	public static bool checkGT = false;
	public static bool levelEnd = false;
	public static bool soundCheck = false;
}
