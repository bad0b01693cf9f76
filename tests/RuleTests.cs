/*
 * Drives game scenes through the GameTest helpers and checks the rules that play depends on: oil
 * drum kill tables, level completion at a kill target, hits before enemies fall, scenery effects,
 * pause, HUD text timing, menu unlocks, sound settings and angle clamping. Each test loads a scene
 * through Play, changes PlayerPrefs or static fields, acts with AimAt, Shoot, Tap and Do, and then
 * reads the static counters back. Values the scene reads as it starts are stored before the load,
 * and the rest are set after it.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that play rests on, through the same scenes and commands.
/// </summary>
public class RuleTests : GameTest {

	/// <summary>
	/// The short wait lets the loaded scene run before a test changes or reads its state.
	/// </summary>
	static void Play (string level) {
		Load(level);
		Do("wait 0.1");
	}

	[Theory]
	[InlineData(0, 0, 0, 4)]
	[InlineData(1, 2, 0, 2)]
	[InlineData(2, 3, 0, 1)]
	[InlineData(3, 0, 3, 3)]
	[InlineData(3, 0, 4, 4)]
	[InlineData(3, 1, 0, 0)]
	[InlineData(4, 3, 0, 0)]
	public void OilDrumKillsFollowItsTable (int u, int y, int gun, int kills) {
		// The gun choice is stored before the load so that the new scene sees it.
		PlayerPrefs.SetInt("chkforgunselection", gun);
		Play("Level1");
		// u and y are set after loading and pick a row of the table. For example, u 3, y 0 with
		// gun 4 gives four kills and a score of 40, while u 3, y 1 gives no kills even though the
		// drum is gone.
		Game.u = u;
		Game.y = y;
		AimAt("OilDrum");
		Shoot(1);
		Assert.Equal(kills, GameManager.enemycounter);
		Assert.Equal(10 * kills, GameManager.score);
		Assert.False(GameObject.Find("OilDrum"));
	}

	[Theory]
	[InlineData(1, 0, 2, 20)]
	[InlineData(4, 0, 1, 1)]
	[InlineData(2, 1, 1, 10)]
	[InlineData(4, 1, 0, 0)]
	[InlineData(0, 1, 1, 1)]
	[InlineData(0, 0, 2, 2)]
	public void OilDrumOneFollowsItsChain (int w, int t, int kills, int score) {
		Play("Level1");
		// Score is not always ten per kill in this chain. w 2 with t 1 gives one kill scored 10,
		// but w 4 with t 0 gives one kill scored 1.
		Game.w = w;
		GameManager.t = t;
		AimAt("OilDrum1");
		Shoot(1);
		Assert.Equal(kills, GameManager.enemycounter);
		Assert.Equal(score, GameManager.score);
	}

	[Theory]
	[InlineData("Level1", 1, 0, 0, 0, 4, 20, false, "Level2")]
	[InlineData("Level2", 2, 2, 0, 0, 4, 25, false, "Level3")]
	[InlineData("Level3", 2, 2, 3, 0, 5, 25, true, "Level4")]
	[InlineData("Level4", 2, 2, 3, 5, 6, 35, true, "Level4")]
	public void LevelCompletesAtItsTargetWithTheHelicopter (string level, int levelno, int levelno2, int levelno3, int levelno5, int levelno4, int target, bool helicopter, string next) {
		PlayerPrefs.SetInt("levelno", levelno);
		PlayerPrefs.SetInt("levelno_2", levelno2);
		PlayerPrefs.SetInt("levelno_3", levelno3);
		PlayerPrefs.SetInt("levelno_5", levelno5);
		PlayerPrefs.SetInt("levelno_4", levelno4);
		Play(level);
		// One kill below the target must not show the completion panel. At the target it shows
		// only where no helicopter is needed, and setting enemyHelifire_2 then shows it in every
		// row.
		GameManager.enemycounter = target - 1;
		Do("wait 0.1");
		Assert.False(Shows("levelCompleted"));
		GameManager.enemycounter = target;
		Do("wait 0.1");
		Assert.Equal(!helicopter, Shows("levelCompleted"));
		GameManager.enemyHelifire_2 = true;
		Do("wait 0.1");
		Assert.True(Shows("levelCompleted"));
		Tap("next");
		// Level4 names itself as next, so finishing the last level reloads it.
		Assert.Equal(next, Engine.SceneName(Application.loadedLevel));
	}

	[Fact]
	public void DrumThatStepsPastTheTargetCompletesTheLevel () {
		PlayerPrefs.SetInt("levelno", 1);
		Play("Level1");
		// Starting from 18, one drum shot lifts the count to 22, which is past the target of 20
		// for levelno 1. Completion still shows, so an overshoot counts as well as an exact match.
		GameManager.enemycounter = 18;
		AimAt("OilDrum");
		Shoot(1);
		Assert.Equal(22, GameManager.enemycounter);
		Assert.True(Shows("levelCompleted"));
		Tap("menu");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(5, 10)]
	[InlineData(6, 50)]
	[InlineData(4, 0)]
	public void EnemyHelicopterGoesDownAfterItsHits (int levelno4, int hits) {
		PlayerPrefs.SetInt("levelno_4", levelno4);
		Play("Level3");
		AimAt("EnemyHeli");
		// With hits 0 the test still fires 50 shots, and the helicopter must stay up with
		// helicounter at 0. Otherwise it falls on exactly the hits-th shot, for example the tenth
		// when levelno_4 is 5.
		Shoot((hits == 0 ? 50 : hits) - 1);
		Assert.False(GameManager.enemyHelifire_2);
		Shoot(1);
		Assert.Equal(hits > 0, GameManager.enemyHelifire_2);
		Assert.Equal(hits > 0 ? 1 : 0, GameManager.helicounter);
	}

	[Fact]
	public void HeliEnemyDiesOnTheFifthHit () {
		Play("Level1");
		AimAt("HeliEnmies");
		// Four hits leave the counter at 0, and the fifth adds one kill worth 10.
		Shoot(4);
		Assert.Equal(0, GameManager.enemycounter);
		Shoot(1);
		Assert.Equal(1, GameManager.enemycounter);
		Assert.Equal(10, GameManager.score);
	}

	[Fact]
	public void DyingEnemyCountsOnce () {
		Play("Level1");
		AimAt("Enemy3");
		// A second shot at the same enemy must not count it again.
		Shoot(2);
		Assert.Equal(1, GameManager.enemycounter);
	}

	[Theory]
	[InlineData("Container", "metal(Clone)")]
	[InlineData("HeliEffct", "heiSmokeEffect(Clone)")]
	[InlineData("Sandbags", "dust(Clone)")]
	[InlineData("HeliPad", "prefebTerrain(Clone)")]
	[InlineData("helieffectss", "heliEffectss(Clone)")]
	[InlineData("WoodenTower", "wood(Clone)")]
	public void SceneryShowsItsEffect (string scenery, string effect) {
		Play("Level1");
		AimAt(scenery);
		Do("tap 1187 582");
		// The effect clone must exist right after the tap and be gone after 1.1 seconds. Scenery
		// hits never count as kills.
		Assert.True(GameObject.Find(effect));
		Do("wait 1.1");
		Assert.False(GameObject.Find(effect));
		Assert.Equal(0, GameManager.enemycounter);
	}

	[Fact]
	public void PauseFreezesTheEnemiesAndResumeStartsThemAgain () {
		Play("Level1");
		Tap("customStyles[8]");
		// MAX_HEALTH must not drop during five paused seconds, and it must drop within two seconds
		// after resume.
		float health = GameManager.MAX_HEALTH;
		Do("wait 5");
		Assert.Equal(health, GameManager.MAX_HEALTH);
		Tap("resume");
		Do("wait 2");
		Assert.True(GameManager.MAX_HEALTH < health);
	}

	[Fact]
	public void ResumeKeepsOneHelicopterLoop () {
		PlayerPrefs.SetString("SoundOn", "True");
		Play("Level1");
		Do("key Escape", "wait 0.1");
		Tap("resume");
		Do("key Escape", "wait 0.1", "key Escape", "wait 1");
		// Over the next 24 seconds exactly one more HeliSound play must be heard, so repeated
		// pausing does not stack loops.
		int heard = Count("sound HeliSound heard");
		Do("wait 24");
		Assert.Equal(heard + 1, Count("sound HeliSound heard"));
	}

	[Fact]
	public void HudTextClearsThreeAndAHalfSecondsAfterItIsSet () {
		Play("Level1");
		Do("wait 4");
		// The text must still read x at 3.4 seconds and be empty by 3.6 seconds.
		Game.texting.text = "x";
		Do("wait 3.4");
		Assert.Equal("x", Game.texting.text);
		Do("wait 0.2");
		Assert.Equal("", Game.texting.text);
	}

	[Theory]
	[InlineData("levelno_2", 2, 9, "Level2", 4)]
	[InlineData("levelno_3", 3, 10, "Level3", 5)]
	[InlineData("levelno_5", 5, 11, "Level4", 6)]
	public void GridSlotOpensOnlyWithItsKey (string key, int value, int style, string level, int levelno4) {
		Play("Live_Menu_one");
		Tap("customStyles[1]");
		// Before the key is stored, scene 1 stays loaded and levelno_4 stays at 0. Once the key
		// holds its value, the slot loads its level and writes levelno_4, for example Level3 with
		// 5.
		Tap("customStyles[7]", style - 9);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("levelno_4"));
		PlayerPrefs.SetInt(key, value);
		Do("wait 0.1");
		Tap("customStyles[" + style + "]");
		Assert.Equal(level, Engine.SceneName(Application.loadedLevel));
		Assert.Equal(levelno4, PlayerPrefs.GetInt("levelno_4"));
	}

	[Theory]
	[InlineData("", "", "True", "True", true, 1)]
	[InlineData("False", "False", "False", "False", false, 0)]
	[InlineData("False", "Off", "False", "True", true, 0)]
	public void MenuNormalisesSoundAndMusic (string sound, string music, string savedSound, string savedMusic, bool musicOn, float volume) {
		// Empty settings are saved as True and give full volume. Any MusicOn other than False,
		// such as Off, is saved as True, and SoundOn False mutes the listener.
		PlayerPrefs.SetString("SoundOn", sound);
		PlayerPrefs.SetString("MusicOn", music);
		Play("Live_Menu_one");
		Assert.Equal(savedSound, PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(savedMusic, PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(musicOn, GameObject.Find("Menu").GetComponent<AudioSource>().enabled);
		Assert.Equal(volume, AudioListener.volume);
	}

	[Theory]
	[InlineData(100, 80)]
	[InlineData(370, 10)]
	[InlineData(-390, -30)]
	[InlineData(-800, -40)]
	public void ClampAngleWrapsOnceThenClamps (float angle, float clamped) {
		// Worked cases with bounds -40 and 80: 370 wraps to 10 and -390 to -30. 100 clamps to 80,
		// and -800 ends at the lower bound of -40.
		Assert.Equal(clamped, SmoothLookAt.ClampAngle(angle, -40, 80), 3);
	}
}
