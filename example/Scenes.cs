using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene as the game's scene file would hold it: one object per controller, its
/// fields given blank placeholders. Prefabs are assets and never run; only their clones do.
/// </summary>
public static class Scenes {

	public static Dictionary<string, Action> All = new Dictionary<string, Action> {
		{ "Logo", Logo },
		{ "Check", Check },
		{ "Menu", Menu },
	};

	public static AudioClip Clip(string name) {
		return new AudioClip(name) { length = 1 };
	}

	/// <summary>A blank asset with the components the code looks up.</summary>
	public static GameObject Prefab(string name, params Type[] components) {
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	public static GameObject[] Prefabs(string name, int n, params Type[] components) {
		GameObject[] list = new GameObject[n];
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

	/// <summary>An object of the scene itself, running from the start.</summary>
	public static GameObject Live(string name, params Type[] components) {
		GameObject go = Prefab(name, components);
		EngineHost.Join(go);
		return go;
	}

	static void Check() {
		GameObject go = new GameObject("CheckController");
		go.AddComponent<CheckController>().font = new Font();
		EngineHost.Join(go);
	}
}
