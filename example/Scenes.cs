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

	static void Check() {
		GameObject go = new GameObject("CheckController");
		go.AddComponent<CheckController>().font = new Font();
		EngineHost.Join(go);
	}
}
