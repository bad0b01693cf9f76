/*
 * Plays the example's scenes end to end, one fact or theory for each behaviour. Each test loads a
 * scene, drives it through GameTest's helpers with the host's commands (wait, tap, key, look,
 * move, pinch, scroll, drag), then asserts on saved prefs, Engine.events, the last frame's drawn
 * screen and the scripts' static fields. Prefs a test depends on are set before Load, and some
 * tests write statics such as GameManager.MAX_HEALTH mid-play to reach a state quickly. GameTest
 * gives each test empty prefs and start-time statics, and fails it if a script reported an error.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, played through the example's scenes.
/// </summary>
public class PlayTests : GameTest {

	/// <summary>
	/// Matched in full against Engine.events, so the title screen and the older menu must both
	/// share exactly this title and address.
	/// </summary>
	const string share = "share Helicopter Air Strike 2015 https://play.google.com/store/apps/details?id=com.example.helicopter.commando.air.action";

	[Fact]
	public void SplashMutesAndLoadsTheMenuAfterFiveSeconds () {
		PlayerPrefs.SetString("SoundOn", "False");
		Load("Splash");
		// 4.9 s and then 4.9 + 0.2 = 5.1 s bracket the five-second switch; LoadLevel only acts at
		// the end of a frame.
		Do("wait 4.9");
		Assert.True(Shows("splashTexture"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TitleScreenNormalisesSettingsAndRunsItsButtons () {
		Load("Live_Menu_one");
		Do("wait 0.1");
		// Prefs start empty in every test, so these values are written by the title scene within
		// its first 0.1 s.
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		// Buttons are found by style name on the last drawn frame and tapped at their centre; an
		// undrawn style makes Tap throw an index error.
		Tap("customStyles[2]");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Engine.events);
		Tap("customStyles[12]");
		Assert.Contains(share, Engine.events);
		// Style 5 turns sound off (pref False, volume 0) and style 6 turns it back on (volume 1).
		Tap("customStyles[5]");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(0, AudioListener.volume);
		Tap("customStyles[6]");
		Assert.Equal(1, AudioListener.volume);
		// Style 1 opens the level grid, whose style 8 button opens Level1 in
		// GridGoesBackAndOpensLevelOne.
		Tap("customStyles[1]");
		Assert.True(Shows("customStyles[8]"));

		// With returnfrommenu at 1 the title scene opens straight on the grid, and style 13 goes
		// back to the title.
		PlayerPrefs.SetInt("returnfrommenu", 1);
		Load("Live_Menu_one");
		Do("wait 0.1");
		Assert.True(Shows("customStyles[8]"));
		Tap("customStyles[13]");
		Do("wait 0.1");
		Assert.True(Shows("title"));
	}

	[Theory]
	[InlineData("Live_Menu_one")]
	[InlineData("Menu0")]
	public void EscapeAsksBeforeQuitting (string scene) {
		Load(scene);
		Do("key Escape");
		Assert.True(Shows("texQuit"));
		// Style 4 declines and closes the box without quitting; style 3, after a second Escape,
		// confirms.
		Tap("customStyles[4]");
		Assert.False(Shows("texQuit"));
		Assert.False(Engine.quit);
		Do("key Escape");
		Tap("customStyles[3]");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GridGoesBackAndOpensLevelOne () {
		Load("Live_Menu_one");
		Do("wait 0.1");
		Tap("customStyles[1]");
		Tap("customStyles[13]");
		Assert.True(Shows("title"));
		Tap("customStyles[1]");
		Tap("customStyles[8]");
		// SceneName maps the loaded index back to a name; the grid's first button also stores
		// levelno 1 and levelno_4 4.
		Assert.Equal("Level1", Engine.SceneName(Application.loadedLevel));
		Assert.Equal(1, PlayerPrefs.GetInt("levelno"));
		Assert.Equal(4, PlayerPrefs.GetInt("levelno_4"));
	}

	[Fact]
	public void OlderMainMenuSharesTogglesSoundAndPlays () {
		Load("Menu0");
		Do("wait 0.1");
		Tap("customStyles[2]");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Studio", Engine.events);
		Tap("customStyles[12]");
		Assert.Contains(share, Engine.events);
		Tap("customStyles[5]");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(0, AudioListener.volume);
		Tap("customStyles[1]");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(null, 0, 13, 1)]
	[InlineData(null, 0, 8, 3)]
	[InlineData("levelno_2", 2, 9, 4)]
	[InlineData("levelno_3", 3, 10, 5)]
	[InlineData("levelno_4", 4, 11, 5)]
	public void OlderLevelSelectLoadsItsScenes (string key, int value, int style, int scene) {
		// A null key runs the row with no pref; the levelno_3 row, for example, sets it to 3, taps
		// customStyles[10] and expects index 5, and style 8 loads index 3, which the pause test's
		// "scene 3 Level1" event names as Level1.
		if (key != null)
			PlayerPrefs.SetInt(key, value);
		Load("Menu");
		Do("wait 0.1");
		Tap("customStyles[" + style + "]");
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void OlderLevelSelectRepeatsTheHelicopterWhileSoundIsOn () {
		PlayerPrefs.SetString("SoundOn", "True");
		PlayerPrefs.SetString("MusicOn", "False");
		Load("Menu");
		// With MusicOn False the listener is muted, so each helicopter sound is reported "muted":
		// two within 22.1 s, then none in the next 22 s once SoundOn is off.
		Do("wait 22.1");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(2, Count("sound HeliSound muted"));
		PlayerPrefs.SetString("SoundOn", "False");
		Do("wait 22");
		Assert.Equal(2, Count("sound HeliSound muted"));
	}

	[Theory]
	[InlineData(1, 4, "KILLED : 0/20", false)]
	[InlineData(2, 4, "KILLED : 0/25", false)]
	[InlineData(2, 5, "KILLED : 0/25", true)]
	[InlineData(2, 6, "KILLED : 0/35", true)]
	public void HudShowsTheLevelsCounters (int levelno, int levelno4, string killed, bool helicopter) {
		PlayerPrefs.SetInt("levelno", levelno);
		PlayerPrefs.SetInt("levelno_4", levelno4);
		Load("Level1");
		Do("wait 0.1");
		// Health is written after the scene has started; the following 0.02 s lets the HUD draw
		// with 400, the frame the clock bar width is read from.
		GameManager.MAX_HEALTH = 400;
		Do("wait 0.02");
		// For example levelno 2 gives 25 kills with levelno_4 at 4 or 5 and 35 at 6, and only
		// levelno_4 5 and 6 add the helicopter counter.
		Assert.Equal(killed, Drawn("Style_a").text);
		Assert.Equal(helicopter, Engine.screen.Exists(d => d.text == "Helicopter : 0/1"));
		Assert.Equal("0", Drawn("Style").text);
		Assert.InRange(Drawn("clockFG").rect.width, 155, 156);
		foreach (string part in new[] { "clockBG", "targetPointer", "customStyles[8]", "customStyles[10]", "texFire" })
			Assert.True(Shows(part), part);
	}

	[Theory]
	[InlineData("Enemy1")]
	[InlineData("Enemy2")]
	[InlineData("Enemy3")]
	[InlineData("Enemy4")]
	[InlineData("Enemy5")]
	[InlineData("Enemy6")]
	[InlineData("Enemy7")]
	[InlineData("Enemy8")]
	[InlineData("Enemy9")]
	[InlineData("TowerEnemy")]
	public void ShootingAnEnemyKillsIt (string enemy) {
		PlayerPrefs.SetString("SoundOn", "True");
		PlayerPrefs.SetInt("levelno", 1);
		Load("Level1");
		Do("wait 0.1");
		// Kept before shooting, as Find only returns active objects; the reference itself turns
		// false once destroyed.
		GameObject target = GameObject.Find(enemy);
		AimAt(enemy);
		Shoot(1);
		// One shot scores 10 and counts one kill; with SoundOn True the fire sound is reported
		// heard twice for it.
		Assert.Equal(10, GameManager.score);
		Assert.Equal(1, GameManager.enemycounter);
		Assert.Equal(2, Count("sound FireSound heard"));
		Do("wait 3.1");
		Assert.False(target);
		Assert.False(Game.muzzleFlash_1.enabled);
	}

	[Fact]
	public void ScopeZoomsAndSlowsTheLook () {
		Load("Level1");
		// The tap at (1181, 396) toggles the scope: first a field of view of 10, the sniper
		// pointer and sensitivity 1.2, then 65 and 2.65 again.
		Do("wait 0.1", "tap 1181 396");
		Assert.Equal(10, Game.camera.fieldOfView);
		Assert.True(Shows("texsnipperPointer"));
		Assert.False(Shows("targetPointer"));
		Assert.Equal(1.2f, MouseLock.sensitivityX);
		Do("tap 1181 396");
		Assert.Equal(65, Game.camera.fieldOfView);
		Assert.Equal(2.65f, MouseLock.sensitivityY);
	}

	[Fact]
	public void LastKillCompletesTheLevelAndNextOpensTheNext () {
		PlayerPrefs.SetInt("levelno", 1);
		Load("Level1");
		Do("wait 0.1");
		// Level1 at levelno 1 needs 20 kills (see the HUD test), so from 19 one kill completes it.
		GameManager.enemycounter = 19;
		AimAt("Enemy8");
		Shoot(1);
		Assert.True(Shows("levelCompleted"));
		Assert.Equal(0, MouseLock.sensitivityX);
		// Time is stopped within a second; Next then moves levelno and levelno_2 to 2, keeps
		// levelno_4 at 4 and restores timeScale 1.
		Do("wait 1");
		Assert.Equal(0, Time.timeScale);
		Tap("next");
		Assert.Equal("Level2", Engine.SceneName(Application.loadedLevel));
		Assert.Equal(new[] { 2, 2, 4 }, new[] { PlayerPrefs.GetInt("levelno"), PlayerPrefs.GetInt("levelno_2"), PlayerPrefs.GetInt("levelno_4") });
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesAndItsButtonsResumeRestartAndLeave () {
		Load("Level1");
		Do("wait 0.1");
		Tap("customStyles[8]");
		Assert.True(Shows("pauseTex"));
		Assert.Equal(0, Time.timeScale);
		// With timeScale 0 a one-second wait leaves Time.time where it was.
		float time = Time.time;
		Do("wait 1");
		Assert.Equal(time, Time.time);
		Tap("resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("pauseTex"));
		Do("key Escape", "wait 0.1");
		Assert.True(GameManager.isPause);
		Assert.Equal(0, Time.timeScale);
		Tap("restart");
		// The two "scene 3 Level1" events are the first load and the restart; Escape pauses like
		// the pause button.
		Assert.Equal(2, Count("scene 3 Level1"));
		Do("wait 0.1", "key Escape", "wait 0.1");
		Tap("menu");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void NoHealthFailsTheMissionAndSavesTheBestScore () {
		PlayerPrefs.SetInt("levelno", 1);
		Load("Level1");
		Do("wait 0.1");
		// The failure screen shows 20 - 3 = 17 enemies left and saves 30 as best; the restarted
		// run's lower 20 leaves it at 30.
		GameManager.score = 30;
		GameManager.enemycounter = 3;
		GameManager.MAX_HEALTH = 0;
		Do("wait 0.1");
		Assert.True(Shows("missionFailed"));
		Assert.Equal("17 Enemies are left ", Drawn("Style_c").text);
		Assert.Equal(30, PlayerPrefs.GetInt("bestScore"));
		Tap("restart");
		Assert.Equal(2, Count("scene 3 Level1"));
		Assert.False(Shows("missionFailed"));
		Do("wait 0.1");
		GameManager.score = 20;
		GameManager.MAX_HEALTH = 0;
		Do("wait 0.1");
		Assert.Equal(30, PlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void ReachingTheEndPointFailsTheMission () {
		Load("Level1");
		Do("wait 0.1", "move Player 0 7.9 590", "wait 0.1");
		Assert.True(Shows("missionFailed"));
		Tap("menu");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData("Level1", "LauncherEnemy", 0, 20)]
	[InlineData("Level1", "Launcher_enemy", 0, 40)]
	[InlineData("Level1", "RifleEnmey", 0, 15)]
	[InlineData("Level1", "Rifle_GroundEnemy", 0, 9)]
	[InlineData("Level4", "Rifle_GroundEnemy", 6, 13.5f)]
	[InlineData("Live_Menu_one", "Launcher_enemy", 0, 40)]
	public void EnemyFacesThePlayerAndShootsUntilItDies (string scene, string enemy, int levelno4, float damage) {
		PlayerPrefs.SetInt("levelno_4", levelno4);
		Load(scene);
		// Other shooters are deactivated so the health lost in 4.4 s, counted from 1000, is this
		// one's alone; Rifle_GroundEnemy takes 9 in Level1 but 1.5 times that, 13.5, in Level4
		// with levelno_4 6.
		foreach (string other in new[] { "LauncherEnemy", "Launcher_enemy", "RifleEnmey", "Rifle_GroundEnemy" })
			if (other != enemy && GameObject.Find(other))
				GameObject.Find(other).SetActive(false);
		Do("wait 4.4");
		Assert.Equal(1000 - damage, GameManager.MAX_HEALTH);
		Transform shooter = GameObject.Find(enemy).transform, player = GameObject.Find("Player").transform;
		Vector3 toPlayer = player.position - shooter.position;
		toPlayer.y = 0;
		// Facing is checked on the ground plane; a dot above 0.99 allows about 8 degrees between
		// forward and the player.
		Assert.True(Vector3.Dot(shooter.TransformDirection(Vector3.forward), toPlayer.normalized) > 0.99f);
		if (shooter.GetComponent<Rigidbody>())
			Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, shooter.GetComponent<Rigidbody>().constraints);
		Vector3 at = player.position;
		float health = GameManager.MAX_HEALTH;
		// At z -5000 the player is out of reach, so five seconds cost no health.
		player.position = new Vector3(0, 0, -5000);
		Do("wait 5");
		Assert.Equal(health, GameManager.MAX_HEALTH);
		if (enemy == "Rifle_GroundEnemy")
			Assert.True(shooter.animation.IsPlaying("Combat_mode"));
		player.position = at;
		// Back in reach with health at 0, another 0.9 s leaves it at exactly 0, not below.
		GameManager.MAX_HEALTH = 0;
		Do("wait 0.9");
		Assert.Equal(0, GameManager.MAX_HEALTH);
	}

	[Fact]
	public void FiredRocketSetsOffTheExplosionThenItsSound () {
		PlayerPrefs.SetString("SoundOn", "True");
		Load("Level1");
		// By 0.4 s the explosion effect has played once and its sound is still to come; it is
		// heard within the next second.
		Do("wait 0.4");
		Assert.Equal(1, Count("effect explosion"));
		Assert.True(GameObject.Find("explosion"));
		Assert.Equal(0, Count("sound explosionSound heard"));
		Do("wait 1");
		Assert.Equal(2, Count("sound explosionSound heard"));
	}

	[Fact]
	public void ShotDownHelicopterFallsAndCrashesOnce () {
		PlayerPrefs.SetString("SoundOn", "True");
		PlayerPrefs.SetInt("levelno_4", 5);
		Load("Level3");
		Do("wait 0.1");
		AimAt("EnemyHeli");
		Shoot(10);
		Assert.Equal(1, GameManager.helicounter);
		Do("wait 3");
		Assert.InRange(GameObject.Find("EnemyHeli").transform.position.y, 0, 1);
		Assert.Equal(2, Count("sound helidestroySound heard"));
		Assert.False(helidestoryscript.isterrainhit);
	}

	[Fact]
	public void MenuCameraOrbitsAndTheRotorSpins () {
		Load("Live_Menu_one");
		Do("wait 0.1");
		Transform view = GameObject.Find("Main Camera").transform, heli = GameObject.Find("Player").transform;
		// A pinch of 100 brings the camera from 12.5 to 10 units and a scroll of -10 moves it out
		// to 15.
		Assert.Equal(12.5f, Vector3.Distance(view.position, heli.position), 3);
		Do("pinch 100");
		Assert.Equal(10, Vector3.Distance(view.position, heli.position), 3);
		Do("scroll -10");
		Assert.Equal(15, Vector3.Distance(view.position, heli.position), 3);
		float drift = view.eulerAngles.y;
		Do("wait 0.5");
		Assert.NotEqual(drift, view.eulerAngles.y);
		Quaternion rotor = GameObject.Find("Rotor").transform.rotation;
		Do("wait 0.01");
		// The turn between two rotations is 2·acos|w| of the relative quaternion, the abs choosing
		// the shorter of q and -q; a 0.01 s wait must turn the rotor 4000/60 ≈ 66.7 degrees.
		float turn = 2 * MathF.Acos(MathF.Abs((Quaternion.Inverse(rotor) * GameObject.Find("Rotor").transform.rotation).w)) * Mathf.Rad2Deg;
		Assert.Equal(4000 / 60f, turn, 1);
		SmoothLookAt orbit = view.GetComponent<SmoothLookAt>();
		// A drag from the screen centre 360 pixels to the right sets the orbit's right flag.
		Do("drag 640 360 1000 360");
		Assert.True(orbit.right);
	}

	[Fact]
	public void LookTurnsTheBobbingViewExceptOnEndScreens () {
		Load("Level1");
		Do("wait 0.1");
		float yaw = Yaw;
		Do("look 10 0");
		// A look of 10 turns the view 10 × 2.65 = 26.5 degrees, the factor AimAt divides by.
		Assert.Equal(26.5f, Yaw - yaw, 2);
		float low = 9, high = 0;
		// Forty 0.01 s waits span 0.4 s, in which the camera's local height swings between 1.8 and
		// 2.2.
		for (int i = 0; i < 40; i++) {
			Do("wait 0.01");
			low = MathF.Min(low, GameObject.Find("Main Camera").transform.localPosition.y);
			high = MathF.Max(high, GameObject.Find("Main Camera").transform.localPosition.y);
		}
		Assert.Equal(1.8f, low, 2);
		Assert.Equal(2.2f, high, 2);
		GameManager.MAX_HEALTH = 0;
		Do("wait 0.1");
		yaw = Yaw;
		Do("look 10 0");
		Assert.Equal(yaw, Yaw);
	}

	[Fact]
	public void EndScreenAsksForOneInterstitialAndPausePlacesTheAd () {
		Load("Level1");
		Do("wait 0.1");
		Tap("customStyles[8]");
		// The pause screen instantiates the ad placement, named with "(Clone)" by Instantiate.
		Assert.True(GameObject.Find("adPause(Clone)"));
		Tap("resume");
		GameManager.MAX_HEALTH = 0;
		// No interstitial is asked within 0.9 s of health reaching 0, and exactly one within 3.9
		// s.
		Do("wait 0.9");
		Assert.Equal(0, Count("ad interstitial"));
		Do("wait 3");
		Assert.Equal(1, Count("ad interstitial"));
	}
}
