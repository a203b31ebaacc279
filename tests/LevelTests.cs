using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Xunit;

public class LevelTests : EngineTest
{
	[Fact]
	public void LevelStartClearsTheLevelAndSetsUp ()
	{
		// These values are dirtied beforehand so the checks below prove that starting a level
		// resets them; a time scale of 0 likewise proves that the start restores it to 1.
		GameConstants.enemyDeadCount = 3;
		GameConstants.hitCount = 2;
		GameConstants.firstObjectiveCleared = true;
		Time.timeScale = 0f;
		GamePlayManager gpm = Level (8);
		RCC_CarControllerV3 car = gpm.player.GetComponent<RCC_CarControllerV3> ();
		Assert.Equal (0.05f, GameObject.FindGameObjectWithTag ("Music").GetComponent<AudioSource> ().volume);
		Assert.Equal ((0.75f, 1.75f, 0.85f), (car.minEngineSoundVolume, car.maxEngineSoundVolume, car.minEngineSoundPitch));
		Assert.Equal ((0, 0, false), (GameConstants.enemyDeadCount, GameConstants.hitCount, GameConstants.firstObjectiveCleared));
		Assert.False (RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Same (gpm.steeringBtn, gpm.changeControlsBtn.GetComponent<Image> ().sprite);
		Assert.False (gpm.nextBtn.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		// The Unity rewarded video is ready straight after the first frame, but the AdMob rewarded
		// video only reports loaded once the level has run for about a second, which Run(1.1f)
		// crosses.
		Assert.True (Advertisement.IsReady ("rewardedVideo"));
		// Analytics receives the screen event first and the level start second, both tagged with
		// the level number.
		Assert.Equal (new[] { "Screen GamePlay:8", "LevelStart 8" }, Analytics.events);
		Assert.False (RewardBasedVideoAd.Instance.IsLoaded ());
		Engine.Run (1.1f);
		Assert.True (RewardBasedVideoAd.Instance.IsLoaded ());
	}

	[Fact]
	public void EnemyDamageWrecksOnTheFirstDropToZero ()
	{
		GamePlayManager gpm = Level ();
		EnemyAI enemy = LevelScene.enemies[0];
		GameObject car = enemy.transform.parent.gameObject, dummy = enemy.enemyDummy;
		// The health bar starts at 10, so 10 − 4 = 6. The next hit of 6 takes it to 0, which
		// wrecks the enemy. A further hit goes to −6 but must not count a second kill.
		enemy.Damage (4);
		Assert.Equal (6f, enemy.enemyHealthbar.value);
		Assert.Equal ("Enemy", enemy.tag);
		enemy.Damage (6);
		enemy.Damage (6);
		Assert.Equal (-6f, enemy.enemyHealthbar.value);
		Assert.Equal ("Untagged", enemy.tag);
		Assert.False (enemy.muzzleFire.shouldShow);
		Assert.Equal (1, GameConstants.enemyDeadCount);
		// The counter shows kills still needed over the total: level 1 needs 4, so one wreck gives
		// 4 − 1 = 3.
		Assert.Equal ("3 / 4", gpm.wreckCar.text);
		// The dummy is detached and shown at once. The car object is destroyed on the next frame,
		// and the dummy is destroyed within the following three seconds.
		Assert.Null (dummy.transform.parent);
		Assert.True (dummy.activeSelf);
		Engine.RunFrame (Frame);
		Assert.False (car);
		Assert.True (dummy);
		Engine.Run (3f);
		Assert.False (dummy);
	}

	[Theory]
	[InlineData (6, 4)]
	[InlineData (7, 5)]
	[InlineData (8, 7)]
	public void LevelIsWonAtItsKillTotal (int level, int total)
	{
		GamePlayManager gpm = Level (level);
		// Wrecks every enemy except index 0. For level 6 that is 3 of 4, which leaves "1 / 4" and
		// no win yet.
		for (int i = 1; i < total; i++)
			LevelScene.enemies[i].Damage (10);
		Engine.RunFrame (Frame);
		Assert.Equal ("1 / " + total, gpm.wreckCar.text);
		Assert.False (gpm.levelCompleteTargetDES.activeSelf);
		// The last wreck reaches the total, and the win target appears on the following frame.
		LevelScene.enemies[0].Damage (10);
		Engine.RunFrame (Frame);
		Assert.True (gpm.levelCompleteTargetDES.activeSelf);
	}

	[Fact]
	public void WinningByWrecksCompletesOnce ()
	{
		GamePlayManager gpm = Level ();
		foreach (EnemyAI enemy in LevelScene.enemies)
			enemy.Damage (10);
		// A second frame runs after the win so that a repeated completion would show up as a
		// second interstitial or a second LevelComplete event.
		Engine.RunFrame (Frame);
		Engine.RunFrame (Frame);
		// toggleAdCheck starts at 1, so the first completion shows Chartboost rather than an AdMob
		// interstitial.
		Assert.Equal (1, Count ("Chartboost interstitial shown"));
		Assert.False (gpm.listener.enabled);
		Assert.Equal (0f, gpm.player.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume);
		Assert.Equal (new[] { "Screen GamePlay:1", "LevelStart 1", "LevelComplete 1" }, Analytics.events);
		Assert.True (gpm.levelCompleteTargetDES.activeSelf);
		// Winning level 1 unlocks level 2 and raises rateUsCount from 0 to 1.
		Assert.Equal (2, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
		Assert.Equal (1, GameConstants.rateUsCount);
		Assert.Equal (0f, Time.timeScale);
	}

	/// <summary>
	/// Builds a tagged trigger zone with its own material and links it to the level manager. One
	/// frame is run so the component has started before the test calls its trigger.
	/// </summary>
	Obstacles Zone (string tag, GamePlayManager gpm)
	{
		GameObject zone = new GameObject ("Zone") { tag = tag };
		zone.AddComponent<MeshRenderer> ().material = new Material ();
		Obstacles obstacles = zone.AddComponent<Obstacles> ();
		obstacles.gpm = gpm;
		Engine.RunFrame (Frame);
		return obstacles;
	}

	[Fact]
	public void EndLineCompletesTheLevelThreeSecondsLater ()
	{
		GamePlayManager gpm = Level ();
		// The end line freezes the player (kinematic) and hides the main canvas. The complete
		// panel appears three seconds later: not at 2.9 s, but by 3.1 s.
		Zone ("End", gpm).OnTriggerEnter (gpm.player.GetComponent<Collider> ());
		Assert.True (gpm.player.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (gpm.mainCanvas.activeSelf);
		Engine.Run (2.9f);
		Assert.False (gpm.levelCompletePanel.activeSelf);
		Engine.Run (0.2f);
		Assert.True (gpm.mainCanvas.activeSelf);
		Assert.True (gpm.levelCompletePanel.activeSelf);
		Assert.Contains ("LevelComplete 1", Analytics.events);
		Assert.Equal (2, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void ObstacleFlashesAndFailsTheLevel ()
	{
		GamePlayManager gpm = Level ();
		Animator animator = new GameObject ("Moving").AddComponent<Animator> ();
		Obstacles obstacle = Zone ("obstacle", gpm);
		// The obstacle sits under an animator with isAnimator set, so a hit must stop that
		// animator (speed 0).
		obstacle.transform.parent = animator.transform;
		obstacle.isAnimator = true;
		obstacle.materialToRender = new Material ();
		MeshRenderer renderer = obstacle.GetComponent<MeshRenderer> ();
		// The renderer's own material is kept so the flash can be traced. It shows the flash
		// material at the hit, its own material at 0.55 s and the flash material again at 1.05 s,
		// and the fail panel appears by 3.05 s.
		Material own = renderer.material;
		obstacle.OnTriggerEnter (gpm.player.GetComponent<Collider> ());
		Assert.True (gpm.player.GetComponent<Rigidbody> ().isKinematic);
		Assert.Same (obstacle.materialToRender, renderer.material);
		Assert.True (gpm.crashSound.isPlaying);
		Assert.Equal (0f, animator.speed);
		Engine.Run (0.55f);
		Assert.Same (own, renderer.material);
		Engine.Run (0.5f);
		Assert.Same (obstacle.materialToRender, renderer.material);
		Assert.False (gpm.levelFailPanel.activeSelf);
		Engine.Run (2f);
		Assert.True (gpm.levelFailPanel.activeSelf);
	}

	[Fact]
	public void PlayerDeathShowsTheWreckThenFails ()
	{
		GamePlayManager gpm = Level ();
		// Death detaches the wreck model from the player, shows it and hides the player. The fail
		// panel follows after three seconds, together with one AdMob interstitial.
		gpm.death ();
		Assert.Null (gpm.playerDeath.transform.parent);
		Assert.True (gpm.playerDeath.activeSelf);
		Assert.False (gpm.player.activeSelf);
		Engine.Run (2.9f);
		Assert.False (gpm.levelFailPanel.activeSelf);
		Engine.Run (0.2f);
		Assert.True (gpm.levelFailPanel.activeSelf);
		Assert.Equal (1, Count ("AdMob interstitial interstitial-id shown"));
		Assert.Contains ("LevelFail 1", Analytics.events);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void LostOnRankShowsThePositionPanel ()
	{
		GamePlayManager gpm = Level ();
		// A loss on rank uses its own position panel instead of the general fail panel, but still
		// mutes the listener, logs LevelFail and pauses time.
		gpm.GameOverOnRank ();
		Assert.True (gpm.levelFailOnPositionPanel.activeSelf);
		Assert.False (gpm.levelFailPanel.activeSelf);
		Assert.False (gpm.listener.enabled);
		Assert.Contains ("LevelFail 1", Analytics.events);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void AdsAlternateOnFailAndComplete ()
	{
		GamePlayManager gpm = Level ();
		// GameOver always shows an AdMob interstitial, while LevelComplete shows Chartboost when
		// toggleAdCheck is 1 and AdMob when it is 2; both flip the toggle. Trace from 1: complete
		// gives Chartboost and 2, complete gives AdMob and 1, over gives AdMob and 2, over gives
		// AdMob and 1.
		gpm.LevelComplete ();
		Assert.Equal ((1, 0, 2), (Count ("Chartboost"), Count ("AdMob interstitial"), GameConstants.toggleAdCheck));
		gpm.LevelComplete ();
		Assert.Equal ((1, 1, 1), (Count ("Chartboost"), Count ("AdMob interstitial"), GameConstants.toggleAdCheck));
		gpm.GameOver ();
		Assert.Equal ((2, 2), (Count ("AdMob interstitial"), GameConstants.toggleAdCheck));
		gpm.GameOver ();
		Assert.Equal ((3, 1), (Count ("AdMob interstitial"), GameConstants.toggleAdCheck));
	}

	[Fact]
	public void PauseAndResume ()
	{
		GamePlayManager gpm = Level ();
		RCC_CarControllerV3 car = gpm.player.GetComponent<RCC_CarControllerV3> ();
		// Pausing mutes the listener, sets the engine volume to 0 and stops time. Resuming
		// restores 1.75 and time at once, but pauseCheck stays set until between 0.3 s and 0.45 s
		// after the resume.
		gpm.pauseGame ();
		Assert.True (GameConstants.pauseCheck);
		Assert.False (gpm.listener.enabled);
		Assert.Equal (0f, car.maxEngineSoundVolume);
		Assert.True (gpm.pausePanel.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		gpm.resumeGame ();
		Assert.True (gpm.listener.enabled);
		Assert.Equal (1.75f, car.maxEngineSoundVolume);
		Assert.False (gpm.pausePanel.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Engine.Run (0.3f);
		Assert.True (GameConstants.pauseCheck);
		Engine.Run (0.15f);
		Assert.False (GameConstants.pauseCheck);
		gpm.pauseGame ();
		// A restart while paused followed by a fresh build must leave pauseCheck cleared.
		gpm.restartGame ();
		Level ();
		Assert.False (GameConstants.pauseCheck);
	}

	[Fact]
	public void NextLevelSavesOnlyOnTheFurthestLevel ()
	{
		// Unlocked levels are raised only when the current level is the furthest one: level 3 with
		// 3 unlocked saves 4. Level 1 still advances to 2 but leaves the saved 4.
		GamePlayManager gpm = Level (3);
		PlayerPrefs.SetInt (GameConstants.unlockedLevels, 3);
		gpm.nextLevel ();
		Assert.Equal ((4, 4), (GameConstants.activeLevel, PlayerPrefs.GetInt (GameConstants.unlockedLevels)));
		GameConstants.activeLevel = 1;
		gpm.nextLevel ();
		Assert.Equal ((2, 4), (GameConstants.activeLevel, PlayerPrefs.GetInt (GameConstants.unlockedLevels)));
	}

	[Fact]
	public void RestartReplaysTheLevelJustWon ()
	{
		GamePlayManager gpm = Level ();
		// A restart after a win replays the same level rather than advancing. The count of 2
		// includes the load done by Level.
		gpm.LevelComplete ();
		gpm.restartGame ();
		Assert.Equal (1, GameConstants.activeLevel);
		Assert.Equal (2, Count ("Scene loaded: GamePlay"));
		Assert.True (gpm.loadingPanel.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		GameConstants.isLevelComplete = false;
		// The only AdMob interstitial comes from this call, because the earlier completion at
		// toggle 1 showed Chartboost.
		gpm.restartGameWithAd ();
		Assert.Equal (1, GameConstants.activeLevel);
		Assert.Equal (3, Count ("Scene loaded: GamePlay"));
		Assert.Equal (1, Count ("AdMob interstitial"));
	}

	[Fact]
	public void LeavingLoadsTheChosenScene ()
	{
		GamePlayManager gpm = Level ();
		gpm.toMainMenu ();
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		// Plain scene changes show no interstitial; the two calls after the check add two AdMob
		// interstitials between them.
		gpm.gotoLevelSelection ();
		Assert.Equal ("LevelSelection", SceneManager.GetActiveScene ().name);
		Assert.Equal (0, Count ("AdMob interstitial"));
		gpm.toVehicleSelection ();
		Assert.Equal ("CharacterSelection", SceneManager.GetActiveScene ().name);
		gpm.toMainMenuWithAd ();
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Assert.Equal (2, Count ("AdMob interstitial"));
	}

	[Fact]
	public void RatePanelShowsEveryThirdCallUntilRated ()
	{
		GamePlayManager gpm = Level ();
		// rateUsCount starts at 0, so the panel opens on the third call only. After RateUs stores
		// rateUs = 1, three more calls keep it closed.
		gpm.toggleRatePanel (true);
		gpm.toggleRatePanel (true);
		Assert.False (gpm.rateUsPanel.activeSelf);
		gpm.toggleRatePanel (true);
		Assert.True (gpm.rateUsPanel.activeSelf);
		gpm.RateUs ();
		Assert.Equal (1, Count ("OpenURL: " + GameConstants.rateUsLink));
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.rateUs));
		Assert.False (gpm.rateUsPanel.activeSelf);
		for (int i = 0; i < 3; i++)
			gpm.toggleRatePanel (true);
		Assert.False (gpm.rateUsPanel.activeSelf);
	}

	[Fact]
	public void PanelsSwapAndHide ()
	{
		GamePlayManager gpm = Level ();
		// The confirm panel takes the fail panel's place and clears updateCheck; closing it swaps
		// the two back.
		gpm.toggleConfirmPanel (true);
		Assert.Equal ((false, true, false), (gpm.levelFailPanel.activeSelf, gpm.confirmPanel.activeSelf, gpm.updateCheck));
		gpm.toggleConfirmPanel (false);
		Assert.Equal ((true, false), (gpm.levelFailPanel.activeSelf, gpm.confirmPanel.activeSelf));
		gpm.toggleComplatePanel (true);
		Assert.True (gpm.levelCompletePanel.activeSelf);
		// Time is stopped here so the check below proves that closing the complete panel restores
		// a time scale of 1.
		Time.timeScale = 0f;
		gpm.toggleComplatePanel (false);
		Assert.False (gpm.levelCompletePanel.activeSelf);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void SteeringControlsFlipOnEachCall ()
	{
		GamePlayManager gpm = Level ();
		Image button = gpm.changeControlsBtn.GetComponent<Image> ();
		// Each call flips the steering-wheel setting. Wheel on shows the ButtonBtn sprite, and
		// wheel off shows steeringBtn, which is also the start state.
		gpm.changeControls ();
		Assert.True (RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Same (gpm.ButtonBtn, button.sprite);
		gpm.changeControls ();
		Assert.False (RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Same (gpm.steeringBtn, button.sprite);
	}

	[Fact]
	public void AdMobRewardSkipsTheLevel ()
	{
		GamePlayManager gpm = Level ();
		// Run for 1.1 s so the AdMob rewarded video is loaded. Its reward advances to level 2,
		// opens LevelSelection and logs the event with level 2.
		Engine.Run (1.1f);
		gpm.showAdmobRewardedVideo ();
		Assert.Equal (1, Count ("AdMob rewarded video shown"));
		Assert.Equal (2, GameConstants.activeLevel);
		Assert.Equal ("LevelSelection", SceneManager.GetActiveScene ().name);
		Assert.Contains ("RewardedVideo AdMobSkipLevel 2", Analytics.events);
	}

	[Fact]
	public void UnityAdsRewardWhenNoAdMobVideoIsLoaded ()
	{
		GamePlayManager gpm = Level ();
		// With no AdMob video loaded yet, the Unity video is used instead. It also skips to level
		// 2, but its event carries level 1.
		gpm.showAdmobRewardedVideo ();
		Assert.Equal (1, Count ("Unity Ads rewardedVideo shown"));
		Assert.Equal (2, GameConstants.activeLevel);
		Assert.Equal ("LevelSelection", SceneManager.GetActiveScene ().name);
		Assert.Contains ("RewardedVideo UnitySkipLevel 1", Analytics.events);
	}

	[Fact]
	public void NoRewardWhenNoVideoIsReady ()
	{
		LevelScene.Build ();
		// The manager and the ad manager are disabled before the first frame, so no video becomes
		// ready. The reward call then only sets the message and leaves the level unchanged.
		LevelScene.gpm.enabled = false;
		Object.FindObjectOfType<TsAdsManager> ().enabled = false;
		Engine.RunFrame (Frame);
		RewardedVideo.instance.showAdmobRewardedVideo ();
		Assert.Equal ("No Reward At the Moment", LevelScene.gpm.rewardText.text);
		Assert.Equal (1, GameConstants.activeLevel);
	}

	[Fact]
	public void QuitLogsTheMinutesPlayed ()
	{
		Level ();
		// One frame of 270 s is 4.5 minutes, which quitting reports under the GreaterThanFour
		// bucket.
		Engine.RunFrame (270f);
		Engine.Quit ();
		Assert.Contains (Analytics.events, e => e.StartsWith ("GamePlay MinutesPlayed:GreaterThanFour 4.5"));
	}

	[Fact]
	public void CameraFadesInThenOut ()
	{
		GamePlayManager gpm = Level ();
		// The fade is full at once and stays full at 1.9 s, then clears by 2.1 s.
		gpm.fadeIn (1.5f);
		Assert.Equal (1f, iTween.cameraFadeAmount);
		Engine.Run (1.9f);
		Assert.Equal (1f, iTween.cameraFadeAmount);
		Engine.Run (0.2f);
		Assert.Equal (0f, iTween.cameraFadeAmount);
	}

	/// <summary>
	/// Adds a countdown with its Text for the given level; one frame is run so the starting time is
	/// shown.
	/// </summary>
	Timer Countdown (int level)
	{
		GameConstants.activeLevel = level;
		Timer timer = new GameObject ("Timer").AddComponent<Timer> ();
		timer.text = timer.gameObject.AddComponent<Text> ();
		Engine.RunFrame (Frame);
		return timer;
	}

	/// <summary>
	/// The times shown are minutes:seconds of each level's limit: 220 s, 350 s and 299 s.
	/// </summary>
	[Theory]
	[InlineData (1, "3:40")]
	[InlineData (8, "5:50")]
	[InlineData (11, "4:59")]
	public void TimerShowsTheLevelsSeconds (int level, string shown)
	{
		Assert.Equal (shown, Countdown (level).text.text);
	}

	[Fact]
	public void TimerFailsFromOneSecondLeftAndStopsAtZero ()
	{
		Timer timer = Countdown (1);
		// After 218.5 s of 220, 1.5 s remain, shown rounded down as "0:01". One more 0.5 s frame
		// leaves 1 s, which sets the fail flag. Two more seconds stop the timer at "0:00" without
		// going below it.
		Engine.Run (218.5f, 0.5f);
		Assert.Equal ("0:01", timer.text.text);
		Assert.False (GameConstants.isLevelFail);
		Engine.RunFrame (0.5f);
		Assert.True (GameConstants.isLevelFail);
		Engine.Run (2f, 0.5f);
		Assert.True (timer.stop);
		Assert.Equal ("0:00", timer.text.text);
	}
}
