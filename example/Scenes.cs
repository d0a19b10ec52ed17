/*
 * Builds every scene in code: Host.Load finds a builder in All and calls it once the live objects
 * have been cleared. Each builder makes the controller object, fills its fields with blank assets
 * from Prefab, Prefabs and Clip, and hands the objects that should run to EngineHost.Join, either
 * directly or through Live. Objects made by Prefab or Prefabs are never passed to Join, so only
 * the joined objects are in EngineHost.live, which Host.Frame walks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene as the game's scene file would hold it: one object per controller, its
/// fields given blank placeholders. Prefabs are assets and never run; only their clones do.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The keys are the names that Host.Load and the program's first argument accept. A name
	/// missing from this table makes Load write a note and return false, and the running scene is
	/// left as it was.
	/// </summary>
	public static Dictionary<string, Action> All = new Dictionary<string, Action> {
		{ "Logo", Logo },
		{ "Check", Check },
		{ "Menu", Menu },
		{ "Game", Game },
	};

	public static AudioClip Clip(string name) {
		// Every clip gets length 1 whatever its name, so all sounds in these scenes are equally
		// long.
		return new AudioClip(name) { length = 1 };
	}

	/// <summary>A blank asset with the components the code looks up.</summary>
	public static GameObject Prefab(string name, params Type[] components) {
		GameObject go = new GameObject(name);
		// Each listed type is added once. A call with no types gives a bare object with only what
		// the GameObject constructor supplies.
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	public static GameObject[] Prefabs(string name, int n, params Type[] components) {
		GameObject[] list = new GameObject[n];
		// The index is appended to the name, so Prefabs("Stage", 7) gives Stage0 through Stage6,
		// each with its own components. When n is 0 the result is an empty array.
		for (int i = 0; i < n; i++) list[i] = Prefab(name + i, components);
		return list;
	}

	static void Logo() {
		GameObject go = new GameObject("LogoController");
		LogoController c = go.AddComponent<LogoController>();
		c.font = new Font();
		c.mSoundPlayer = go.AddComponent<SoundPlayer>();
		c.soundLogo = Clip("logo");
		EngineHost.Join(go);
	}

	static void Menu() {
		GameObject go = new GameObject("MenuController");
		MenuController c = go.AddComponent<MenuController>();
		c.cameraInst = Live("Camera", typeof(Camera)).GetComponent<Camera>();
		c.lightInst = Live("Light", typeof(Light)).GetComponent<Light>();
		c.grid = Live("Grid");
		c.MeshMachine = Prefabs("Machine", 10, typeof(MeshRenderer));
		c.MeshMachineShadow = Prefabs("MachineShadow", 10, typeof(MeshRenderer));
		c.MeshStage = Prefabs("Stage", 7, typeof(MeshRenderer));
		c.MeshStageShadow = Prefab("StageShadow", typeof(MeshRenderer));
		c.mSoundPlayer = go.AddComponent<SoundPlayer>();
		c.soundMusic = Clip("music");
		c.soundSelect = Clip("select");
		c.soundDecide = Clip("decide");
		c.soundCancel = Clip("cancel");
		c.soundCannot = Clip("cannot");
		EngineHost.Join(go);
	}

	static void Game() {
		GameObject go = new GameObject("GameController");
		GameController c = go.AddComponent<GameController>();
		Course course = CourseObject.Make();
		// The course is joined as an object of its own, and the controller only holds a reference
		// to it.
		EngineHost.Join(course.gameObject);
		c.course = course;
		c.cameraInst = Live("Camera", typeof(Camera), typeof(CameraBehaviour)).GetComponent<CameraBehaviour>();
		c.lightInst = Live("Light", typeof(Light)).GetComponent<Light>();
		c.soundPlayer = go.AddComponent<SoundPlayer>();
		// The machine template is built but not joined, so it never runs. Only the copies made
		// from it can run.
		c.MachinePrefab = MachinePrefab();
		EngineHost.Join(go);

		// After the controller, so that its Start loads the music before this one registers it.
		GameResource r = new GameObject("GameResource").AddComponent<GameResource>();
		// The resource plays through the same SoundPlayer the controller uses.
		r.player = c.soundPlayer;
		foreach (System.Reflection.FieldInfo f in typeof(GameResource).GetFields()) {
			// Reflection fills every public AudioClip field, static ones included, with a clip
			// named after the field: the first five characters are dropped and the rest is
			// lower-cased, so a field called soundGoal would get the clip goal. A field name
			// shorter than five characters would make Substring throw.
			if (f.FieldType == typeof(AudioClip)) f.SetValue(r, Clip(f.Name.Substring(5).ToLower()));
		}
		c.resource = r;
		EngineHost.Join(r.gameObject);
	}

	static Machine MachinePrefab() {
		Machine m = new GameObject("Machine").AddComponent<Machine>();
		m.MachinePrefab = Prefabs("Model", 10, typeof(MeshRenderer));
		m.MachineLowPrefab = Prefabs("LowModel", 10, typeof(MeshRenderer));
		m.ShadowPrefab = Prefabs("Shadow", 10, typeof(MeshRenderer));
		m.BackfirePrefab = Prefab("Backfire", typeof(MeshRenderer));
		m.EffectPrefab1 = Prefab("Effect1", typeof(MeshRenderer));
		m.EffectPrefab2 = Prefab("Effect2", typeof(MeshRenderer));
		m.EffectPrefab3 = Prefab("Effect3", typeof(MeshRenderer));
		m.Flare1Prefab = Prefab("Flare1", typeof(MeshRenderer), typeof(Flare1)).GetComponent<Flare1>();
		m.Flare2Prefab = Prefab("Flare2", typeof(MeshRenderer), typeof(Flare2)).GetComponent<Flare2>();
		m.parEnergyPrefab = Prefab("Energy", typeof(ParticleSystem));
		m.parStrainPrefab = Prefab("Strain", typeof(ParticleSystem));
		m.parSparkPrefab = Prefab("Spark", typeof(ParticleSystem));
		m.parFirePrefab = Prefab("Fire", typeof(ParticleSystem));
		m.parSmokePrefab = Prefab("Smoke", typeof(ParticleSystem));
		m.BurnPrefab = Prefab("Burn", typeof(MeshRenderer), typeof(Burn)).GetComponent<Burn>();
		return m;
	}

	/// <summary>An object of the scene itself, running from the start.</summary>
	public static GameObject Live(string name, params Type[] components) {
		// Differs from Prefab only in joining the object, so its scripts take part in frames.
		GameObject go = Prefab(name, components);
		EngineHost.Join(go);
		return go;
	}

	static void Check() {
		GameObject go = new GameObject("CheckController");
		// The check scene has only its controller, with a blank font.
		go.AddComponent<CheckController>().font = new Font();
		EngineHost.Join(go);
	}
}
