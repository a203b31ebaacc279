/*
 * Builds the gameplay level in code: names GamePlay as the active scene, adds the objects earlier
 * scenes would leave behind, then a tagged player car, a canvas of panels and texts, a
 * GamePlayManager wired to all of them, and the enemy cars. Part makes each named child with its
 * own active flag. The manager and the enemies stay in static fields so the host can drive them
 * after running frames.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part for a level: makes the gameplay scene the active one and builds it in code, as
/// the level's scene holds it, with every field its scripts read wired up.
/// </summary>
public static class LevelScene
{
	public static GamePlayManager gpm;
	public static EnemyAI[] enemies;

	public static void Build ()
	{
		// Comes first so that any script woken below already sees GamePlay as the active scene.
		SceneManager.LoadScene ("GamePlay");
		// Left by the earlier scenes: the music, the ad manager and the rewarded video.
		new GameObject ("Music") { tag = "Music" }.AddComponent<AudioSource> ();
		// A script added to an active object wakes inside AddComponent, so this one wakes before
		// the three IDs below are set.
		TsAdsManager ads = new GameObject ("TsAdsManager").AddComponent<TsAdsManager> ();
		ads.PSBannerID = "banner-id";
		ads.PSInterstitialID = "interstitial-id";
		ads.PSUnityID = "unity-game-id";
		new GameObject ("RewardedVideo").AddComponent<RewardedVideo> ();

		GameObject player = new GameObject ("Player") { tag = "Player" };
		player.AddComponent<RCC_CarControllerV3> ();
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Collider> ();

		GameObject canvas = new GameObject ("Canvas");
		gpm = new GameObject ("GamePlayManager").AddComponent<GamePlayManager> ();
		gpm.player = gpm.playerBody = player;
		gpm.playerDeath = Part ("PlayerDeath", player, false);
		gpm.mainCanvas = canvas;
		gpm.pausePanel = Part ("PausePanel", canvas, false);
		gpm.levelFailPanel = Part ("LevelFailPanel", canvas, false);
		gpm.levelFailOnPositionPanel = Part ("LevelFailOnPositionPanel", canvas, false);
		gpm.levelCompletePanel = Part ("LevelCompletePanel", canvas, false);
		gpm.levelCompleteTargetDES = Part ("LevelCompleteTargetDestroyedPanel", canvas, false);
		gpm.confirmPanel = Part ("ConfirmPanel", canvas, false);
		gpm.rateUsPanel = Part ("RateUsPanel", canvas, false);
		gpm.loadingPanel = Part ("LoadingPanel", canvas, false);
		// It sits under the level-complete panel, so it stays out of the hierarchy until that
		// panel is active, even though its own flag is on.
		gpm.nextBtn = Part ("NextButton", gpm.levelCompletePanel, true);
		gpm.wreckCar = Part ("WreckCarText", canvas, true).AddComponent<Text> ();
		gpm.position = Part ("PositionText", canvas, true).AddComponent<Text> ();
		gpm.rewardText = Part ("RewardText", canvas, true).AddComponent<Text> ();
		gpm.changeControlsBtn = Part ("ChangeControlsButton", canvas, true);
		gpm.changeControlsBtn.AddComponent<Image> ();
		gpm.steeringBtn = new Sprite { name = "steeringBtn" };
		gpm.ButtonBtn = new Sprite { name = "ButtonBtn" };
		// A GetComponent<AudioSource> on this object returns the first of the three that was
		// added, BtnSound.
		gpm.BtnSound = gpm.gameObject.AddComponent<AudioSource> ();
		gpm.enemyDeath = gpm.gameObject.AddComponent<AudioSource> ();
		gpm.crashSound = gpm.gameObject.AddComponent<AudioSource> ();
		gpm.listener = player.AddComponent<AudioListener> ();
		gpm.lm = gpm.gameObject.AddComponent<LevelManager> ();
		gpm.dialogScript = gpm.gameObject.AddComponent<DialogScript> ();

		gpm.time = Part ("Timer", canvas, true).AddComponent<Timer> ();
		gpm.time.text = gpm.time.gameObject.AddComponent<Text> ();

		// The level's enemy cars: a car root holding the enemy with its health bar, gun flash and wreck.
		enemies = new EnemyAI[GameConstants.activeLevel == 8 ? 7 : GameConstants.activeLevel == 7 ? 5 : 4];
		// Level 8 gives 7 cars, level 7 gives 5 and any other level 4, named from EnemyCar1
		// onward.
		for (int i = 0; i < enemies.Length; i++) {
			GameObject car = new GameObject ("EnemyCar" + (i + 1));
			car.AddComponent<RCC_CarControllerV3> ();
			GameObject body = Part ("Enemy", car, true);
			body.tag = "Enemy";
			body.AddComponent<Collider> ();
			EnemyAI enemy = enemies[i] = body.AddComponent<EnemyAI> ();
			enemy.gpm = gpm;
			enemy.enemyHealthbar = Part ("HealthBar", body, true).AddComponent<Slider> ();
			// EnemyAI has already woken inside AddComponent, so this reads currentHealth as it
			// stands after that.
			enemy.enemyHealthbar.value = enemy.currentHealth;
			enemy.muzzleFire = Part ("MuzzleFire", body, true).AddComponent<MuzzleFire> ();
			// It sits under the car root rather than the body, so deactivating the body leaves it
			// alone.
			enemy.enemyDummy = Part ("EnemyDummy", car, false);
		}
	}

	/// <summary>
	/// Makes a named object under parent, or at the root when parent is null. Scripts added later
	/// to an inactive part wake only once it is active in the hierarchy.
	/// </summary>
	static GameObject Part (string name, GameObject parent, bool active)
	{
		GameObject part = new GameObject (name);
		if (parent != null)
			part.transform.parent = parent.transform;
		part.SetActive (active);
		return part;
	}
}
