using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScriptTests : EngineTest
{
	static TsAdsManager Ads (AMPosition position, GameType genre)
	{
		TsAdsManager ads = new GameObject ("TsAdsManager").AddComponent<TsAdsManager> ();
		ads.PSBannerID = "banner-id";
		ads.PSInterstitialID = "interstitial-id";
		ads.BannerPosition = position;
		ads.GameGenre = genre;
		return ads;
	}

	[Fact]
	public void VehicleSelectionChoosesAndStoresTheCar ()
	{
		// The ad manager is needed because vehicle selection shows an interstitial on its first
		// frame.
		Ads (AMPosition.Top, GameType.Game3D);
		VehicleSelection selection = new GameObject ("VehicleSelection").AddComponent<VehicleSelection> ();
		selection.btnSound = selection.gameObject.AddComponent<AudioSource> ();
		selection.largeCar = new GameObject ("LargeCar");
		selection.smallCar = new GameObject ("SmallCar");
		selection.carName = selection.gameObject.AddComponent<Text> ();
		Engine.RunFrame (Frame);
		Assert.Equal (1, Count ("AdMob interstitial interstitial-id shown"));
		Assert.Equal ((true, false, "Luxury Saloon"), (selection.largeCar.activeSelf, selection.smallCar.activeSelf, selection.carName.text));
		// Going back from the first car does not wrap, while going forward from the second car
		// wraps to the first. The last nextCar selects car 2, which toLevelSelection stores as
		// activeCharacter 2.
		selection.prevCar ();
		Engine.RunFrame (Frame);
		Assert.Equal ("Luxury Saloon", selection.carName.text);
		selection.nextCar ();
		Engine.RunFrame (Frame);
		Assert.Equal ((false, true, "HunchBack Coupe"), (selection.largeCar.activeSelf, selection.smallCar.activeSelf, selection.carName.text));
		selection.nextCar ();
		Engine.RunFrame (Frame);
		Assert.Equal ("Luxury Saloon", selection.carName.text);
		selection.nextCar ();
		selection.toLevelSelection ();
		Assert.Equal ((2, "LevelSelection"), (GameConstants.activeCharacter, SceneManager.GetActiveScene ().name));
		selection.toMainMenu ();
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (2, false)]
	public void LevelShowsTheChosenCar (int character, bool large)
	{
		// Character 1 shows the large car and character 2 shows the small one.
		GameConstants.activeCharacter = character;
		SelectVehicle select = new GameObject ("SelectVehicle").AddComponent<SelectVehicle> ();
		select.largeCar = new GameObject ("LargeCar");
		select.smallCar = new GameObject ("SmallCar");
		Engine.RunFrame (Frame);
		Assert.Equal ((large, !large), (select.largeCar.activeSelf, select.smallCar.activeSelf));
	}

	[Fact]
	public void AdsAreSetUpByTheFirstInstanceAndShown ()
	{
		Ads (AMPosition.Bottom, GameType.Game3D);
		Engine.RunFrame (Frame);
		// A second manager with other settings sets nothing up, so no "at Top" line appears. The
		// static calls below act on the first manager's Bottom banner and interstitial id.
		Ads (AMPosition.Top, GameType.Game2D);
		Engine.RunFrame (Frame);
		Assert.Equal (1, Count ("AdMob banner banner-id shown at Bottom (request)"));
		Assert.Equal (0, Count ("at Top"));
		Assert.True (Advertisement.IsReady ("rewardedVideo"));
		TsAdsManager.HideAdmob ();
		TsAdsManager.VisibleAdmob ();
		TsAdsManager.ShowChartboost ();
		TsAdsManager.ShowUnityAd ();
		TsAdsManager.ShowAdmobInterstitial ();
		// Showing the banner again after hiding it logs a second Bottom request line.
		Assert.Equal ((1, 2), (Count ("AdMob banner banner-id hidden"), Count ("shown at Bottom (request)")));
		Assert.Equal ((1, 2), (Count ("Chartboost interstitial shown"), Count ("AdMob interstitial interstitial-id shown (request)")));
	}

	[Fact]
	public void AdRequestsAreChildDirectedForGame2D ()
	{
		Ads (AMPosition.Top, GameType.Game2D);
		Engine.RunFrame (Frame);
		TsAdsManager.ShowAdmobInterstitial ();
		// Game2D marks both the banner and the interstitial requests as child-directed.
		Assert.Equal (1, Count ("banner-id shown at Top (child-directed request)"));
		Assert.Equal (1, Count ("interstitial-id shown (child-directed request)"));
	}

	[Fact]
	public void NoAdsWithRemoveAds ()
	{
		// With removeAds stored as 1, none of the static calls logs a "shown" line, and the Unity
		// rewarded video is never made ready.
		PlayerPrefs.SetInt (GameConstants.removeAds, 1);
		Ads (AMPosition.Top, GameType.Game3D);
		Engine.RunFrame (Frame);
		TsAdsManager.VisibleAdmob ();
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.ShowUnityAd ();
		TsAdsManager.ShowChartboost ();
		Assert.Equal (0, Count ("shown"));
		Assert.False (Advertisement.IsReady ("rewardedVideo"));
	}

	[Theory]
	[InlineData (1, 2, "3rd")]
	[InlineData (8, 6, "7th")]
	public void CheckpointShowsThePlayersPlaceOnce (int level, int before, string place)
	{
		GamePlayManager gpm = Level (level);
		PlayerCheckPoints checkpoint = new GameObject ("CheckPoint") { tag = "CheckPoint" }.AddComponent<PlayerCheckPoints> ();
		checkpoint.gpm = gpm;
		// Eight slots are enough for the player and all enemies.
		checkpoint.EnteredPlayers = new GameObject[8];
		Engine.RunFrame (Frame);
		Collider first = LevelScene.enemies[0].GetComponent<Collider> ();
		for (int i = 0; i < before; i++)
			checkpoint.OnTriggerEnter (LevelScene.enemies[i].GetComponent<Collider> ());
		// Index 0 entered already in the loop, so this duplicate must not take a slot. If it did,
		// the player would land at before + 1 instead of before.
		checkpoint.OnTriggerEnter (first);
		checkpoint.OnTriggerEnter (gpm.player.GetComponent<Collider> ());
		// Entries after the player are not recorded, so the next slot stays null.
		checkpoint.OnTriggerEnter (LevelScene.enemies[before].GetComponent<Collider> ());
		Assert.Same (first.gameObject, checkpoint.EnteredPlayers[0]);
		Assert.Same (gpm.player, checkpoint.EnteredPlayers[before]);
		Assert.Null (checkpoint.EnteredPlayers[before + 1]);
		Engine.RunFrame (Frame);
		// The player's place is its slot index plus one: slot 2 gives "3rd" and slot 6 gives
		// "7th". The text is set on one frame only, because clearing it stays cleared on the next
		// frame. The null slots must not raise an exception.
		Assert.Equal (place, gpm.position.text);
		gpm.position.text = "";
		Engine.RunFrame (Frame);
		Assert.Equal ("", gpm.position.text);
		Assert.Equal (0, Count ("NullReferenceException"));
	}

	/// <summary>
	/// Each point becomes a child of the returned object, in the order given.
	/// </summary>
	static GameObject Path (params Vector3[] points)
	{
		GameObject path = new GameObject ("Path");
		foreach (Vector3 point in points) {
			Transform child = new GameObject ("Point").transform;
			child.position = point;
			child.parent = path.transform;
		}
		return path;
	}

	static MyWayPoint Walker (GameObject path, string tag)
	{
		MyWayPoint walker = new GameObject ("Walker") { tag = tag }.AddComponent<MyWayPoint> ();
		walker.path = path;
		walker.speed = 10f;
		walker.minDistance = 0.5f;
		return walker;
	}

	[Fact]
	public void WayPointFollowsThePathAndStopsAtTheEnd ()
	{
		// At speed 10 the walker covers 15 units in 1.5 s: 10 to reach the first point, then 5
		// toward the second, giving (5, 0, 10) with num 1. The path is 30 units long, so by 3.5 s
		// it has stopped at the last point with go false, num reset to 0 and checkGT set.
		MyWayPoint walker = Walker (Path (new Vector3 (0, 0, 10), new Vector3 (10, 0, 10), new Vector3 (10, 0, 0)), "Human");
		Engine.Run (1.5f);
		Assert.Equal (1, walker.num);
		Assert.True (Vector3.Distance (walker.transform.position, new Vector3 (5, 0, 10)) < 0.5f);
		Engine.Run (2f);
		Assert.Equal ((false, 0, true), (walker.go, walker.num, GameConstants.checkGT));
		Assert.True (Vector3.Distance (walker.transform.position, new Vector3 (10, 0, 0)) <= 0.5f);
	}

	[Fact]
	public void WayPointReverseLoopsAndRandPicks ()
	{
		GameObject path = Path (new Vector3 (0, 0, 0), new Vector3 (0, 0, 5));
		MyWayPoint walker = Walker (path, "Untagged");
		walker.reverse = true;
		// The walker starts on the second point. In reverse it targets index 0 after one frame,
		// reaches it in about 0.5 s and then targets index 1 while still moving, rather than
		// stopping.
		walker.transform.position = new Vector3 (0, 0, 5);
		Engine.RunFrame (Frame);
		Assert.Equal (0, walker.num);
		Engine.Run (0.6f);
		Assert.Equal (1, walker.num);
		Assert.True (walker.go);
		MyWayPoint picker = Walker (Path (new Vector3 (0, 0, 0)), "Untagged");
		// The path has only one point, so the random pick is checked to stay on index 0.
		picker.rand = true;
		picker.waypoints = new GameObject[5];
		Engine.Run (0.5f);
		Assert.Equal (0, picker.num);
	}

	[Fact]
	public void PlayerDetectKeepsTheLastPlayerHit ()
	{
		PlayerDetect detect = new GameObject ("Detector").AddComponent<PlayerDetect> ();
		detect.sphereRadius = 1f;
		detect.maxDistance = 20f;
		GameObject player = new GameObject ("Player") { tag = "Player" };
		player.AddComponent<Collider> ();
		// The player sits 0.5 to the side at distance 10, inside the cast radius of 1 and the
		// range of 20.
		player.transform.position = new Vector3 (0.5f, 0, 10);
		Engine.RunFrame (Frame);
		Assert.Same (player, detect.currentHitObject);
		Assert.Equal (10f, detect.currentHitDistance, 3);
		// A wall without the Player tag closer in, at 5, must not replace the stored hit or
		// distance.
		new GameObject ("Wall").AddComponent<Collider> ().transform.position = new Vector3 (0, 0, 5);
		Engine.RunFrame (Frame);
		Assert.Same (player, detect.currentHitObject);
		Assert.Equal (10f, detect.currentHitDistance, 3);
	}

	static Rigidbody Body (float z)
	{
		GameObject body = new GameObject ("Body");
		body.transform.position = new Vector3 (0, 0, z);
		body.AddComponent<Collider> ();
		Rigidbody rigidbody = body.AddComponent<Rigidbody> ();
		// Kinematic serves as a marker: the blast clears it only on bodies within reach.
		rigidbody.isKinematic = true;
		return rigidbody;
	}

	[Fact]
	public void GrenadeBlastsOnceAfterItsDelay ()
	{
		Grenade grenade = new GameObject ("Grenade").AddComponent<Grenade> ();
		grenade.delayTime = 1f;
		grenade.blastForce = 100f;
		// The bodies sit 2, 4 and 6 units from the grenade. Nothing changes at 0.95 s, and by 1.05
		// s the grenade is destroyed. The speeds fit a force of 100 scaled by 1 − distance/5: 100
		// × 0.6 = 60, 100 × 0.2 = 20, and 6 lies beyond 5.
		Rigidbody near = Body (2f), far = Body (4f), outside = Body (6f);
		Engine.Run (0.95f);
		Assert.True (near.isKinematic);
		Engine.Run (0.1f);
		Assert.False (grenade);
		Assert.Equal ((false, false, true), (near.isKinematic, far.isKinematic, outside.isKinematic));
		Assert.Equal (60f, near.velocity.z, 3);
		Assert.Equal (20f, far.velocity.z, 3);
		Assert.Equal (0f, outside.velocity.z);
	}

	[Fact]
	public void ForkTurnsWhileTheSliderIsHeld ()
	{
		ForkLifterController fork = new GameObject ("Fork").AddComponent<ForkLifterController> ();
		fork.forkSlider = fork.gameObject.AddComponent<Slider> ();
		// While the slider is held at 2, each frame turns the fork 2° about x, so two frames give
		// 4°. Releasing resets the slider to 0 and leaves the angle unchanged.
		fork.pointerDown ();
		fork.forkSlider.value = 2f;
		fork.liftMove ();
		Engine.RunFrame (Frame);
		Engine.RunFrame (Frame);
		Assert.Equal (4f, fork.transform.eulerAngles.x, 3);
		fork.pointerUp ();
		Engine.RunFrame (Frame);
		Assert.Equal (0f, fork.forkSlider.value);
		Assert.Equal (4f, fork.transform.eulerAngles.x, 3);
	}

	[Fact]
	public void HealthIconsHideOnePerHit ()
	{
		UserHealth health = new GameObject ("Health").AddComponent<UserHealth> ();
		// After hit h the first 5 − h icons stay active. For example, hit 2 leaves icons 0 to 2
		// on, and hit 5 leaves none.
		GameObject[] icons = { health.health1 = new GameObject (), health.health2 = new GameObject (), health.health3 = new GameObject (), health.health4 = new GameObject (), health.health5 = new GameObject () };
		for (int hit = 1; hit <= 5; hit++) {
			GameConstants.hitCount = hit;
			health.changeHealth ();
			for (int icon = 0; icon < 5; icon++)
				Assert.Equal (icon < 5 - hit, icons[icon].activeSelf);
		}
	}

	[Fact]
	public void SirenCyclesItsLights ()
	{
		SirenScript siren = new GameObject ("Siren").AddComponent<SirenScript> ();
		siren.siren = new[] { new GameObject (), new GameObject (), new GameObject (), new GameObject () };
		// Each 0.1 s frame steps the lights through four patterns, and the fifth frame repeats the
		// first.
		string[] states = { "1000", "1100", "0010", "0011", "1000" };
		foreach (string state in states) {
			Engine.RunFrame (0.1f);
			Assert.Equal (state, string.Concat (System.Array.ConvertAll (siren.siren, light => light.activeSelf ? "1" : "0")));
		}
	}

	[Fact]
	public void CameraFollowsBehindAndAbove ()
	{
		Transform target = new GameObject ("Target").transform;
		// The target faces +x, so after six seconds the camera rests 10 behind and 5 above it at
		// (−10, 5, 0), looking along (10, −5, 0).
		target.eulerAngles = new Vector3 (0, 90, 0);
		SmoothFollowCSharp follow = new GameObject ("Camera").AddComponent<SmoothFollowCSharp> ();
		follow.target = target;
		follow.transform.position = new Vector3 (0, 0, -10);
		Engine.Run (6f);
		Assert.True (Vector3.Distance (follow.transform.position, new Vector3 (-10, 5, 0)) < 0.01f);
		Assert.True (Vector3.Distance (follow.transform.forward, new Vector3 (10, -5, 0).normalized) < 0.01f);
	}

	[Fact]
	public void MouseLookTurnsByTheSensitivityWithinItsLimits ()
	{
		SmoothMouseLook look = new GameObject ("Look").AddComponent<SmoothMouseLook> ();
		look.axes = SmoothMouseLook.RotationAxes.MouseX;
		look.maximumX = 20f;
		// Mouse X of 1 turns 15° per frame. The second frame would reach 30° but is clamped to
		// maximumX 20.
		Input.SetAxis ("Mouse X", 1f);
		Engine.RunFrame (Frame);
		Assert.Equal (15f, look.transform.localEulerAngles.y, 3);
		Engine.RunFrame (Frame);
		Assert.Equal (20f, look.transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void ClampAngleWrapsOnceThenClamps ()
	{
		// An angle beyond ±360 is shifted by 360 once before clamping: 370 becomes 10, −400
		// becomes −40, and 800 becomes 440, not 80. Then 100 clamps to 60.
		Assert.Equal (10f, SmoothMouseLook.ClampAngle (370f, -360f, 360f));
		Assert.Equal (-40f, SmoothMouseLook.ClampAngle (-400f, -360f, 360f));
		Assert.Equal (440f, SmoothMouseLook.ClampAngle (800f, -1000f, 1000f));
		Assert.Equal (60f, SmoothMouseLook.ClampAngle (100f, -60f, 60f));
	}

	[Fact]
	public void RotateAroundCirclesTheTarget ()
	{
		RotateAround orbit = new GameObject ("Orbit").AddComponent<RotateAround> ();
		orbit.target = new GameObject ("Target");
		orbit.speedMod = 1f;
		orbit.transform.position = new Vector3 (10, 0, 0);
		// The start lies 10 units along +x and ends 10 units along −z, a quarter turn in 4.5 s, or
		// 20° per second at speedMod 1.
		Engine.Run (4.5f);
		Assert.True (Vector3.Distance (orbit.transform.position, new Vector3 (0, 0, -10)) < 0.01f);
	}

	[Fact]
	public void TrafficAndTramStayUpright ()
	{
		StraightTraffic traffic = new GameObject ("Traffic").AddComponent<StraightTraffic> ();
		traffic.transform.eulerAngles = new Vector3 (30, 45, 10);
		StraightTram tram = new GameObject ("Tram").AddComponent<StraightTram> ();
		tram.transform.eulerAngles = new Vector3 (10, 0, 0);
		Engine.RunFrame (Frame);
		// One frame zeroes the traffic's x and z tilt but keeps its 45° heading. The tram ends at
		// a 90° heading from a start of 0.
		Assert.True (Vector3.Distance (traffic.transform.eulerAngles, new Vector3 (0, 45, 0)) < 0.01f);
		Assert.True (Vector3.Distance (tram.transform.eulerAngles, new Vector3 (0, 90, 0)) < 0.01f);
	}

	[Fact]
	public void EnemyAnimatorBoolIsSet ()
	{
		GameObject enemy = new GameObject ("Enemy");
		Animator animator = enemy.AddComponent<Animator> ();
		// The call sets the bool on the Animator of the same object.
		enemy.AddComponent<EnemyAI> ().changeAnimatorBool ("isShooting", true);
		Assert.True (animator.GetBool ("isShooting"));
	}
}
