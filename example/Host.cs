using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part: holds the running scene, runs its frames at 30 a second of game time
/// and carries out a player's typed commands.
/// </summary>
public static class Host {

	public static string Scene;
	public static bool Quit;
	static HashSet<Component> started = new HashSet<Component>();
	static List<string> notes = new List<string>();

	/// <summary>Replaces the running scene with the one of that name, if it is in the build.</summary>
	public static bool Load(string name) {
		Action build;
		if (!Scenes.All.TryGetValue(name, out build)) {
			notes.Add("scene " + name + " is not in the build");
			return false;
		}
		EngineHost.live.Clear();
		started.Clear();
		Scene = name;
		build();
		return true;
	}

	public static void Frame() {
		EngineHost.clock += Time.frameTime;
		// As in the engine, every new script starts before any script's Update of the frame.
		List<MonoBehaviour> running = Running();
		foreach (MonoBehaviour b in running) {
			if (b.enabled && b.gameObject.activeInHierarchy && started.Add(b)) EngineHost.Call(b, "Start");
		}
		foreach (MonoBehaviour b in running) {
			if (b.enabled && b.gameObject.activeInHierarchy && started.Contains(b)) EngineHost.Call(b, "Update");
		}
		EngineHost.drawn.Clear();
		foreach (MonoBehaviour b in Running()) {
			if (b.enabled && b.gameObject.activeInHierarchy && started.Contains(b)) EngineHost.Call(b, "OnGUI");
		}
		if (EngineHost.quitRequested) Quit = true;
		if (EngineHost.sceneRequest != null) {
			string next = EngineHost.sceneRequest;
			EngineHost.sceneRequest = null;
			Load(next);
		}
	}

	static List<MonoBehaviour> Running() {
		List<MonoBehaviour> list = new List<MonoBehaviour>();
		foreach (GameObject go in EngineHost.live.ToArray()) {
			foreach (Component c in go.Components) {
				if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			}
		}
		return list;
	}

	public static void Frames(int n) {
		for (int i = 0; i < n && !Quit; i++) Frame();
	}

	/// <summary>
	/// click TEXT, left N, right N, wait N or quit; returns what the player sees afterwards.
	/// </summary>
	public static string Do(string command) {
		string[] words = command.Trim().Split(new char[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
		case "click":
			// The button is pressed when it is next drawn; one more frame shows what it led to.
			EngineHost.clicks.Add(arg);
			for (int i = 0; i < 3000 && !Quit && EngineHost.clicks.Contains(arg); i++) Frame();
			if (EngineHost.clicks.Remove(arg)) notes.Add("no button " + arg);
			else Frames(1);
			break;
		case "left":
		case "right":
			KeyCode key = words[0] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow;
			EngineHost.keys.Add(key);
			Frames(int.Parse(arg));
			EngineHost.keys.Remove(key);
			break;
		case "wait":
			Frames(int.Parse(arg));
			break;
		case "quit":
			Quit = true;
			break;
		default:
			notes.Add("commands: click TEXT, left N, right N, wait N, quit");
			break;
		}
		return Report();
	}

	/// <summary>The scene, the texts of the last GUI pass, and what was played and opened since the last report.</summary>
	public static string Report() {
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene: " + Scene + (Quit ? " (quit)" : ""));
		foreach (string t in EngineHost.drawn) sb.AppendLine("  " + t);
		if (EngineHost.played.Count > 0) sb.AppendLine("sounds: " + string.Join(", ", EngineHost.played));
		if (EngineHost.opened.Count > 0) sb.AppendLine("opened: " + string.Join(", ", EngineHost.opened));
		foreach (string n in notes) sb.AppendLine("note: " + n);
		EngineHost.played.Clear();
		EngineHost.opened.Clear();
		notes.Clear();
		return sb.ToString();
	}
}
