/*
 * Builds each scene in code and registers it with Engine under a build index and name. Engine
 * calls the builder after dropping the old scene. Each builder makes bare objects with Make or
 * Box, adds scripts and sets the fields those scripts read, then calls Placeholders. Placeholders
 * must come last because it fills only the public fields that are still null. In level scenes
 * every target takes the next step on the ring, so the order of the Target and Launcher calls
 * decides where each enemy stands.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The build list: one builder a scene, making the objects that the scripts expect. Art, sounds,
/// styles and prefabs that a script leaves unset become blank placeholders named after the field.
/// </summary>
public static class Scenes {

	// Targets stand on a ring round the player, one look step (look 2 0) apart to the right.
	const float ringRadius = 50, stepDegrees = 5.3f, targetHeight = 10;
	/// <summary>
	/// Each tag here takes one ring step, in list order, from step 1 (OilDrum) to step 11
	/// (WoodenTower); each tag also becomes the object's name.
	/// </summary>
	static readonly string[] specials = { "OilDrum", "OilDrum1", "EnemyHeli", "HeliEnmies", "TowerEnemy", "Container",
		"HeliEffct", "Sandbags", "HeliPad", "helieffectss", "WoodenTower" };
	/// <summary>
	/// These come after the 11 specials, the two launchers and the two riflemen, so they take steps
	/// 16 to 51, with tags cycling Enemy1 to Enemy9; step 51 stands at 270.3 degrees.
	/// </summary>
	const int plainEnemies = 36;

	public static void Register () {
		Engine.AddScene(0, "Splash", () => Single(typeof(SplashScreen)));
		Engine.AddScene(1, "Live_Menu_one", LiveMenu);
		Engine.AddScene(2, "Menu", () => Single(typeof(Menu)));
		// Levels 1 to 4 sit at build indices 3 to 6 and share one builder, so they build the same
		// scene.
		for (int i = 1; i <= 4; i++)
			Engine.AddScene(i + 2, "Level" + i, Level);
		Engine.AddScene(7, "Menu0", () => Single(typeof(Menu0)));
	}

	/// <summary>
	/// The object is named after the script's type and gets an AudioSource before the script, so
	/// the script can find one when it starts.
	/// </summary>
	static void Single (Type script) {
		GameObject o = Make(script.Name, null, Vector3.zero);
		o.AddComponent<AudioSource>();
		o.AddComponent(script);
		Placeholders();
	}

	static void LiveMenu () {
		GameObject menu = Make("Menu", null, Vector3.zero);
		AudioSource music = menu.AddComponent<AudioSource>();
		// The clip is set before Placeholders runs, so it keeps this name instead of a placeholder
		// named after the field.
		music.clip = (AudioClip)Engine.Asset(typeof(AudioClip), "menuMusic");
		menu.AddComponent<Menu_helicopter_Desert_Action>();
		GameObject heli = Make("Player", null, Vector3.zero);
		heli.tag = "Player";
		Make("Rotor", heli.transform, new Vector3(0, 1.5f, 0)).AddComponent<HeliWing>();
		Make("First Person Controls", heli.transform, Vector3.zero);
		GameObject view = Make("Main Camera", null, new Vector3(0, 0, -12.5f));
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		view.AddComponent<SmoothLookAt>().target = heli.transform;
		Launcher(typeof(LauncherEnemy_menu), "Launcher_enemy", "Untagged", new Vector3(6, 0, 6));
		// Play is called while the scene is still being built, before any script's Start has run.
		music.Play();
		Placeholders();
	}

	static void Level () {
		// The player stands at the same height as EndPoint, so the line between them runs level
		// along z for 600 units.
		GameObject player = Make("Player", null, new Vector3(0, 7.934039f, 0));
		player.tag = "Player";
		GameObject controls = Make("First Person Controls", player.transform, Vector3.zero);
		GameObject view = Make("Main Camera", controls.transform, new Vector3(0, 2, 0));
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		view.AddComponent<AudioSource>();
		GameManager game = view.AddComponent<GameManager>();
		view.AddComponent<MouseLock>();
		view.AddComponent<Headbobber>();
		game.gun1 = Make("gun1", view.transform, new Vector3(0.5f, -0.5f, 1));
		game.gun2 = Make("gun2", view.transform, new Vector3(-0.5f, -0.5f, 1));
		game.GunMachine = Make("GunMachine", game.gun1.transform, Vector3.zero);
		game.GunMachine.AddComponent<Animation>()["Fire"].length = 0.25f;
		game.muzzleFlash_1 = Make("muzzleFlash_1", game.gun1.transform, Vector3.forward).AddComponent<Renderer>();
		game.muzzleFlash_2 = Make("muzzleFlash_2", game.gun2.transform, Vector3.forward).AddComponent<Renderer>();
		game.texting = Make("texting", null, Vector3.zero).AddComponent<GUIText>();
		game.explosion = Make("explosion", null, new Vector3(0, 0, 30));
		game.explosion.AddComponent<ParticleSystem>();
		// Inactive objects are skipped by the frame loop and by the raycast until a script
		// activates them.
		game.explosion.SetActive(false);
		game.smokeEffect = Make("smokeEffect", null, new Vector3(0, 0, 30));
		game.smokeEffect.SetActive(false);
		game.armyjeep = Make("armyjeep", null, new Vector3(20, 0, 80));
		game.truck = Make("truck", null, new Vector3(-20, 0, 80));
		game.heliplayerobj = player.transform;
		game.endpointobj = Make("EndPoint", null, new Vector3(0, 7.934039f, 600)).transform;
		// The box is centred at y -0.5 and is 1 high, so its top is the ground plane at y 0. Its
		// Terrain tag is what helidestoryscript's raycast looks for.
		Box("Terrain", "Terrain", new Vector3(0, -0.5f, 0), new Vector3(2000, 1, 2000));

		int step = 0;
		foreach (string tag in specials)
			Target(tag, ++step);
		// This lookup works only because Target named the object after its tag.
		GameObject heli = GameObject.Find("EnemyHeli");
		heli.AddComponent<helidestoryscript>();
		Make("Rotor", heli.transform, Vector3.up).AddComponent<HeliWing>();

		LauncherEnemy launcher = (LauncherEnemy)Launcher(typeof(LauncherEnemy), "LauncherEnemy", "Enemy1", Ring(++step));
		launcher.rocketObject = (GameObject)Engine.Asset(typeof(GameObject), "rocketObject");
		launcher.rocketObject.AddComponent<Rigidbody>();
		Launcher(typeof(LauncherEnemy1), "Launcher_enemy", "Enemy1", Ring(++step));
		GameObject rifle = Target("Enemy2", ++step);
		// The object is renamed after Target, but its tag stays Enemy2.
		rifle.name = "RifleEnmey";
		rifle.AddComponent<Rigidbody>();
		RifleEnmey rifleman = rifle.AddComponent<RifleEnmey>();
		rifleman.attackDist = 60;
		rifleman.model = Model(rifle);
		rifleman.muzzelFlashPosition = Make("muzzelFlashPosition", rifle.transform, Vector3.forward);
		GameObject ground = Target("Enemy3", ++step);
		ground.name = "Rifle_GroundEnemy";
		ground.AddComponent<AudioSource>();
		Rifle_GroundEnemy gunner = ground.AddComponent<Rifle_GroundEnemy>();
		gunner.model = Model(ground);
		gunner.muzzelFlashPosition = Make("muzzelFlashPosition", ground.transform, Vector3.forward);
		for (int i = 0; i < plainEnemies; i++)
			Target("Enemy" + (i % 9 + 1), ++step);
		Placeholders();
	}

	// A launcher enemy with its model, its rocket and the rocket's start point.
	static MonoBehaviour Launcher (Type script, string name, string tag, Vector3 position) {
		GameObject root = Box(name, tag, position, new Vector3(2, 4, 2));
		root.AddComponent<Rigidbody>();
		root.AddComponent<AudioSource>();
		Transform model = Model(root);
		Make("Rocket", root.transform, new Vector3(0, 1, 1)).transform.localScale = new Vector3(0.5f, 0.4f, 0.3f);
		GameObject start = Make("rocketPostion", root.transform, new Vector3(0, 1, 1.5f));
		// Each script type must have public fields named model and rocketPostion, or GetField
		// gives null and SetValue throws.
		MonoBehaviour b = (MonoBehaviour)root.AddComponent(script);
		script.GetField("model").SetValue(b, model);
		script.GetField("rocketPostion").SetValue(b, start);
		return b;
	}

	static Transform Model (GameObject owner) {
		GameObject model = Make("model", owner.transform, Vector3.zero);
		model.AddComponent<Animation>();
		return model.transform;
	}

	/// <summary>
	/// Step 1, for example: yaw 5.3 degrees gives x = 50 sin = 4.62 and z = 50 cos = 49.79, at a
	/// height of 10.
	/// </summary>
	static Vector3 Ring (int step) {
		float yaw = step * stepDegrees * Mathf.Deg2Rad;
		return new Vector3(ringRadius * MathF.Sin(yaw), targetHeight, ringRadius * MathF.Cos(yaw));
	}

	// A target on the ring, facing the player.
	static GameObject Target (string tag, int step) {
		GameObject o = Box(tag, tag, Ring(step), new Vector3(2, 4, 2));
		// Adding 180 to the ring angle turns the target to face the origin. Step 1 gets a yaw of
		// 185.3.
		o.transform.rotation = Quaternion.Euler(0, step * stepDegrees + 180, 0);
		return o;
	}

	static GameObject Box (string name, string tag, Vector3 position, Vector3 size) {
		GameObject o = Make(name, null, position);
		o.tag = tag;
		o.transform.localScale = size;
		// The collider is what lets the raycast in Physics hit the box.
		o.AddComponent<BoxCollider>();
		o.AddComponent<Animation>();
		return o;
	}

	/// <summary>
	/// With a null parent the object is a root, so its local position is its world position.
	/// </summary>
	static GameObject Make (string name, Transform parent, Vector3 localPosition) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = localPosition;
		return o;
	}

	/// <summary>
	/// Only roots are walked, and GetComponentsInChildren reaches the scripts below them. A field
	/// is replaced only when it reads null, so fields already set, including value types, keep
	/// their values.
	/// </summary>
	static void Placeholders () {
		foreach (GameObject o in Engine.objects)
			if (o.transform.parent == null)
				foreach (MonoBehaviour b in o.GetComponentsInChildren(typeof(MonoBehaviour)))
					foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						if (f.GetValue(b) == null)
							f.SetValue(b, Placeholder(f.FieldType, f.Name));
	}

	/// <summary>
	/// Types not listed here (scripts, Transforms, components) get null, so those fields stay
	/// empty.
	/// </summary>
	static object Placeholder (Type type, string name) {
		if (type == typeof(GUIStyle))
			return new GUIStyle { name = name };
		if (type == typeof(GUISkin)) {
			GUISkin skin = (GUISkin)Engine.Asset(type, name);
			// The skin gets 14 custom styles, named by index as customStyles[0] to
			// customStyles[13].
			skin.customStyles = new GUIStyle[14];
			for (int i = 0; i < skin.customStyles.Length; i++)
				skin.customStyles[i] = new GUIStyle { name = "customStyles[" + i + "]" };
			return skin;
		}
		// IsAssignableFrom lets any Texture subclass through, not only Texture itself.
		if (type == typeof(GameObject) || type == typeof(AudioClip) || type == typeof(AnimationClip) || typeof(Texture).IsAssignableFrom(type))
			return Engine.Asset(type, name);
		return null;
	}
}
