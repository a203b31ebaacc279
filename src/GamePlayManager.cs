/*
 * Runs one gameplay scene: it resets the per-level state in GameConstants, polls the kill count
 * each frame to detect a win, and handles pause, fail, completion, restart and navigation through
 * its panels and scene loads. The fail and win paths mute the player car's engine, alternate ad
 * networks using GameConstants.toggleAdCheck, log analytics and freeze time with Time.timeScale =
 * 0. Buttons that leave those panels therefore set the time scale back to 1. nextLevel advances
 * level progress and saves it to PlayerPrefs under the unlockedLevels key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GamePlayManager : MonoBehaviour
{
	public GameObject player;
	public GameObject playerGun;
	public GameObject playerLookAt;
	public GameObject playerBody;
	public GameObject playerDeath;
	public Slider playerHealth;
	public GameObject mainCam;
	public Text position;
	public Text wreckCar;
	public Text lapsText;
	public GameObject laps;
	public GameObject mainCanvas;
	public GameObject rccControls;

	public GameObject pausePanel;
	public GameObject levelFailPanel;
	public GameObject levelFailOnPositionPanel;
	public GameObject levelCompletePanel;
	public GameObject levelCompleteTargetDES;
	public GameObject confirmPanel;
	public GameObject rateUsPanel;
	public GameObject loadingPanel;
	public GameObject completeCamera;

	public Timer time;
	public LevelManager lm;
	public DialogScript dialogScript;

	public Text rewardText;
	public GameObject nextBtn;
	public GameObject arrow;

	public GameObject radialProgressBar;
	public GameObject loadingBar;

	public GameObject changeControlsBtn;
	public Sprite steeringBtn;
	public Sprite ButtonBtn;

	/// <summary>
	/// Cleared on pause and when the confirm panel opens, set again on resume.
	/// </summary>
	public bool updateCheck = true;

	public AudioSource BtnSound;
	public AudioSource enemyDeath;
	public AudioSource crashSound;
	public AudioListener listener;

	/// <summary>
	/// Set once Update triggers the win, so LevelCompleteTargetDestroyed runs only once while the
	/// kill count stays at the target.
	/// </summary>
	private bool oneTimeCheck;
	private bool oneTimeSwordCheck;
	private bool twoTimeCheck;
	private bool adCheck;
	private bool sirenCheck;
	public bool reverseCheck;
	private bool steeringCheck;
	private bool handBrakeCheck;
	public GameObject enviBeach;
	public GameObject enviTrack;
	public int startCount= 1;
	public int camCount= 1;
	/// <summary>
	/// Found in Start; RequestRewardedVideo and showAdmobRewardedVideo forward to it.
	/// </summary>
	private RewardedVideo rewardBasedVideoAd;
	// Use this for initialization
	void Start ()
	{
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundVolume = 0.75f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume = 1.75f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0.05f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0.85f;

		// steeringCheck starts false, so this first call turns the steering wheel off, sets
		// steeringCheck and puts the steering sprite on the toggle button.
		changeControls ();

		// Static state survives scene loads, including restarts of this scene, so each per-level
		// flag and counter is reset here before play.
		GameConstants.isLevelComplete = false;
		GameConstants.isLevelFail = false;
		GameConstants.isEnemyPassed = 0;
		GameConstants.isPlayerPassed = 0;
		GameConstants.isLapsActive = false;
		GameConstants.firstObjectiveCleared = false;
		GameConstants.secondObjectiveCleared = false;
		GameConstants.thirdObjectiveCleared = false;
		GameConstants.fourthObjectiveCleared = false;
		GameConstants.fifthObjectiveCleared = false;
		GameConstants.isAlert = false;
		GameConstants.enemyDeadCount = 0;
		GameConstants.hitCount = 0;
		GameConstants.lastEnemyCheck = false;
		GameConstants.pauseCheck = false;
		// No next button is offered on level 8.
		if (GameConstants.activeLevel == 8) {
			nextBtn.SetActive (false);
		}

		rewardBasedVideoAd = FindObjectOfType<RewardedVideo>();
		// Invoke calls the method by name after 1 s, so renaming RequestRewardedVideo breaks this
		// call without a compile error.
		Invoke ("RequestRewardedVideo", 1f);

		// Restores normal time in case the scene was loaded while a pause or end panel had frozen
		// it.
		Time.timeScale = 1f;

		Advertisement.Initialize(GameConstants.UnityAndroidAdID);

		Analytics.LogScreen ("GamePlay:"+GameConstants.activeLevel);
		Analytics.LogLevelStart (GameConstants.activeLevel);
	}

 

	public void death()
	{
		// Unparenting first keeps the death object active even if it sits under the player, which
		// is deactivated next.
		playerDeath.transform.parent = null;
		player.SetActive (false);
		playerDeath.SetActive (true);
		// GameOver runs 3 s later, so the death object stays visible until then.
		Invoke ("GameOver", 3f);
	}

	public void changeControls()
	{
		// Each press flips steeringCheck, and the button sprite shows the mode the next press will
		// switch to.
		if (steeringCheck) {
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			steeringCheck = false;
			changeControlsBtn.GetComponent<Image> ().sprite = ButtonBtn;
		} else {
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			steeringCheck = true;
			changeControlsBtn.GetComponent<Image> ().sprite = steeringBtn;
		}
	}


	public void toggleSiren()
	{
		if (sirenCheck) {
			sirenCheck = false;
		} else {
			sirenCheck = true;
		}
	}

	public void toVehicleSelection()
	{
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		SceneManager.LoadScene ("CharacterSelection");
	} 

	void OnApplicationQuit()
	{
		logGameTime ();
		PlayerPrefs.Save ();
	}

	public void logGameTime()
	{
		// Time.time counts seconds since startup, so f is minutes; 250 s gives about 4.17 and logs
		// GreaterThanFour. Only the highest matching bucket is logged, and nothing is logged at
		// exactly 0.
		float f = (Time.time) / 60;
		print ("min: " + f);
		if (f > 5) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanFive", f);
		} else if (f > 4) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanFour", f);
		} else if (f > 3) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanThree", f);
		} else if (f > 2) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanTwo", f);
		} else if (f > 1) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanOne", f);
		} else if (f > 0) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanZero", f);
		}
	}

	void RequestRewardedVideo()
	{
		rewardBasedVideoAd.RequestRewardBasedVideo ();
	}


	public void showAdmobRewardedVideo()
	{
		rewardBasedVideoAd.showAdmobRewardedVideo ();
	}





	void Awake ()
	{
		// Needs an object tagged Music in the scene and turns its volume down to 0.05 during play.
		GameObject.FindGameObjectWithTag ("Music").GetComponent<AudioSource> ().volume = 0.05f; 
	}
	// Update is called once per frame
	void Update ()
	{
		// Forces landscape-left orientation every frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		// The win fires at 4 kills on levels 1 to 6, 5 on level 7 and 7 on level 8, the same
		// totals EnemyAI.Damage shows; no other level triggers it here.
		if (GameConstants.activeLevel == 1 && GameConstants.enemyDeadCount == 4 && !oneTimeCheck) {
			LevelCompleteTargetDestroyed ();
			oneTimeCheck = true;
		}
		if (GameConstants.activeLevel == 2 && GameConstants.enemyDeadCount == 4 && !oneTimeCheck) {
			LevelCompleteTargetDestroyed ();
			oneTimeCheck = true;
		}
		if (GameConstants.activeLevel == 3 && GameConstants.enemyDeadCount == 4 && !oneTimeCheck) {
			LevelCompleteTargetDestroyed ();
			oneTimeCheck = true;
		}
		if (GameConstants.activeLevel == 4 && GameConstants.enemyDeadCount == 4 && !oneTimeCheck) {
			LevelCompleteTargetDestroyed ();
			oneTimeCheck = true;
		}
		if (GameConstants.activeLevel == 5 && GameConstants.enemyDeadCount == 4 && !oneTimeCheck) {
			LevelCompleteTargetDestroyed ();
			oneTimeCheck = true;
		}
		if (GameConstants.activeLevel == 6 && GameConstants.enemyDeadCount == 4 && !oneTimeCheck) {
			LevelCompleteTargetDestroyed ();
			oneTimeCheck = true;
		}
		if (GameConstants.activeLevel == 7 && GameConstants.enemyDeadCount == 5 && !oneTimeCheck) {
			LevelCompleteTargetDestroyed ();
			oneTimeCheck = true;
		}
		if (GameConstants.activeLevel == 8 && GameConstants.enemyDeadCount == 7 && !oneTimeCheck) {
			LevelCompleteTargetDestroyed ();
			oneTimeCheck = true;
		}
	}




	public void ShowRewardedAd()
	{
		BtnSound.Play ();
		// Uses the Unity Ads placement rewardedVideo; if none is ready, the player sees a
		// no-reward message.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}else{
			rewardText.text = "No Reward At the Moment";
		}

	}

	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		   case ShowResult.Finished:
			// A finished video skips the level: nextLevel advances and saves it, then level
			// selection loads.
			Analytics.LogEvent ("RewardedVideo", "UnitySkipLevel", GameConstants.activeLevel);
			nextLevel ();
			gotoLevelSelection ();
			break;
		   case ShowResult.Skipped:
			rewardText.text = "No Reward At the Moment Or No Internet!";
			break;
		   case ShowResult.Failed:
			rewardText.text = "No Reward At the Moment Or No Internet!";
			break;
		}
	}

	public void  pauseGame()
	{
		// Time scale 0 stops scaled time and physics; the engine sound values are zeroed and the
		// listener disabled to silence the scene.
		GameConstants.pauseCheck = true;
		listener.enabled = false;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		BtnSound.Play ();
		Time.timeScale = 0f;
		updateCheck = false;
		pausePanel.SetActive (true);
	}

	public void resumeGame()
	{ 
		// Invoke counts scaled time, which is set back to 1 later in this call, so the flag clears
		// 0.4 s after resume.
		Invoke ("clearPauseCheck", 0.4f);
		listener.enabled = true;
		// These are the same engine sound values Start applies.
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundVolume = 0.75f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume = 1.75f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0.05f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0.85f;
		BtnSound.Play ();
		Time.timeScale = 1f;
		updateCheck= true;
		pausePanel.SetActive (false);
	}

	public void clearPauseCheck()
	{
		GameConstants.pauseCheck = false;
	}

	public void toMainMenuWithAd()
	{
		BtnSound.Play ();
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");
	}

	public void restartGameWithAd()
	{
		BtnSound.Play ();
		Time.timeScale = 1f;
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		// Reloads the current scene; its Start then resets the per-level state.
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		loadingPanel.SetActive (true);
	}

	public void toMainMenu()
	{
		BtnSound.Play ();
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
	}

	public void restartGame()
	{
		BtnSound.Play ();
		loadingPanel.SetActive (true);
		Time.timeScale = 1f;
		// A completed level has already run nextLevel, so stepping back here makes the reload
		// replay the level just won rather than the next one.
		if (GameConstants.isLevelComplete) {
			GameConstants.activeLevel--;
		}
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	public void nextLevel()
	{
		// Always advances the level, and saves it as unlocked only when playing at or beyond the
		// stored value (default 0). E.g. stored 3 and level 3 becomes 4 and is saved; replaying
		// level 2 moves to 3 and saves nothing.
		if (GameConstants.activeLevel >= PlayerPrefs.GetInt (GameConstants.unlockedLevels, 0)) {
			GameConstants.activeLevel++;
			Debug.Log ("activeLevelAfterIncrement : " + GameConstants.activeLevel);
			PlayerPrefs.SetInt (GameConstants.unlockedLevels, GameConstants.activeLevel);
			PlayerPrefs.Save();
		} else {
			GameConstants.activeLevel++;
		}
	}
	public void gotoLevelSelection()
	{
		BtnSound.Play ();
		Application.LoadLevel ("LevelSelection");
	}

	public void toggleRatePanel(bool val)
	{
		if (val) {
			// Only true calls advance rateUsCount: counts 0 and 1 just increment, and at 2 the
			// panel may show and the count resets, so it is the third call that shows it.
			if (GameConstants.rateUsCount == 2) {
				if (PlayerPrefs.GetInt (GameConstants.rateUs) != 1) {
					rateUsPanel.SetActive (true);
				}
				GameConstants.rateUsCount = 0;
			} else {
				GameConstants.rateUsCount++;
			}
		} else {
			rateUsPanel.SetActive (false);
		}
	}

	public void toggleConfirmPanel(bool val)
	{
		// Swaps the fail panel for the confirm panel, and back when val is false.
		if (val) {
			levelFailPanel.SetActive (false);
			confirmPanel.SetActive (true);
			updateCheck = false;
		}else {
			confirmPanel.SetActive (false);
			levelFailPanel.SetActive (true);
		}
	}

	public void toggleUnlockPanel(bool val)
	{
		if (val) {
		}
	}

	public void toggleComplatePanel(bool val)
	{
		if (val) {
			levelCompletePanel.SetActive (true);
		}else {
			// Closing the complete panel restores normal time, since the win paths froze it.
			Time.timeScale = 1f;
			levelCompletePanel.SetActive (false);
		}
	}

	public void GameOver()
	{
		listener.enabled = false;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		adCheck = true;
		// At 1 a Unity ad is shown and the toggle moves to 2; otherwise an AdMob interstitial is
		// shown and reloaded and the toggle returns to 1. The win paths share this toggle, so
		// networks alternate across fail and win screens.
		if (GameConstants.toggleAdCheck == 1) {
			TsAdsManager.ShowUnityAd ();
			GameConstants.toggleAdCheck = 2;
		} else {
			TsAdsManager.ShowAdmobInterstitial ();
			TsAdsManager.InitializeAdmobInterstitial ();
			GameConstants.toggleAdCheck = 1;
		}
		listener.enabled = false;
		Analytics.LogLevelFail (GameConstants.activeLevel);
		levelFailPanel.SetActive (true);
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Same as GameOver, but opens the panel for failing on position.
	/// </summary>
	public void GameOverOnRank()
	{
		listener.enabled = false;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		adCheck = true;
		if (GameConstants.toggleAdCheck == 1) {
			TsAdsManager.ShowUnityAd ();
			GameConstants.toggleAdCheck = 2;
		} else {
			TsAdsManager.ShowAdmobInterstitial ();
			TsAdsManager.InitializeAdmobInterstitial ();
			GameConstants.toggleAdCheck = 1;
		}
		listener.enabled = false;
		Analytics.LogLevelFail (GameConstants.activeLevel);
		levelFailOnPositionPanel.SetActive (true);
		Time.timeScale = 0f;
	}

	public void LevelComplete()
	{
		// Same alternation as GameOver, with Chartboost in place of the Unity ad.
		if (GameConstants.toggleAdCheck == 1) {
			TsAdsManager.ShowChartboost ();
			GameConstants.toggleAdCheck = 2;
		} else {
			TsAdsManager.ShowAdmobInterstitial ();
			TsAdsManager.InitializeAdmobInterstitial ();
			GameConstants.toggleAdCheck = 1;
		}
		listener.enabled = false;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		Analytics.LogLevelComplete(GameConstants.activeLevel);
		levelCompletePanel.SetActive (true);
		// isLevelComplete lets restartGame undo the nextLevel increment below.
		GameConstants.isLevelComplete = true;
		nextLevel ();
		toggleRatePanel (true);
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Win path called from Update; same as LevelComplete but opens the target-destroyed panel.
	/// </summary>
	public void LevelCompleteTargetDestroyed()
	{
		if (GameConstants.toggleAdCheck == 1) {
			TsAdsManager.ShowChartboost ();
			GameConstants.toggleAdCheck = 2;
		} else {
			TsAdsManager.ShowAdmobInterstitial ();
			TsAdsManager.InitializeAdmobInterstitial ();
			GameConstants.toggleAdCheck = 1;
		}
		listener.enabled = false;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		Analytics.LogLevelComplete(GameConstants.activeLevel);
		levelCompleteTargetDES.SetActive (true);
		GameConstants.isLevelComplete = true;
		nextLevel ();
		toggleRatePanel (true);
		Time.timeScale = 0f;
	}

	public void RateUs()
	{
		BtnSound.Play ();
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().maxEngineSoundVolume = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		player.gameObject.GetComponent<RCC_CarControllerV3> ().minEngineSoundPitch = 0f;
		Application.OpenURL (GameConstants.rateUsLink);
		// Storing rateUs as 1 stops toggleRatePanel from showing the panel again.
		PlayerPrefs.SetInt (GameConstants.rateUs, 1);
		PlayerPrefs.Save ();
		toggleRatePanel (false);
	}

	//--------------------------------------------------------------------------------------------------
	//--------------------- Fade In and Fade Out useing iTween -----------------------------------------
	//--------------------------------------------------------------------------------------------------
	public void fadeIn(float time){
		// Fades the camera to opaque over time seconds with iTween; fadeOut clears it over 0.8 s
		// once 2 s have passed.
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (iTween.Hash("amount",1f,"time",time));
		Invoke ("fadeOut", 2f);
	}

	public void fadeOut(){
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (iTween.Hash("amount",0f,"time", 0.8));
	}
	//--------------------------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------------------------
}
