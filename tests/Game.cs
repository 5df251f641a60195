using System;
using System.IO;
using SecPlayerPrefs;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's scenes on the engine stand-in, as the tests drive them.</summary>
public static class Game
{
	static Game() {
		Scenes.Register();
	}

	/// <summary>A fresh start of the scene: both prefs stores empty.</summary>
	public static void Load(string scene) {
		Engine.Reset();
		SecurePlayerPrefs.DeleteAll();
		Engine.Load(scene);
	}

	public static GameObject Obj(string name) {
		return GameObject.Find(name) ?? Scenes.Named[name];
	}

	public static T Get<T>(string name) {
		return Obj(name).GetComponent<T>();
	}

	public static void Call(string name, string method, object arg = null) {
		Obj(name).SendMessage(method, arg);
	}

	/// <summary>A menu button that shows a panel, and a frame for its Start.</summary>
	public static void Open(string panel) {
		Call("MainMen", "SetTrue", Obj(panel));
		Wait(0.1f);
	}

	public static void Wait(float seconds) {
		Engine.Run(seconds);
	}

	/// <summary>Runs frames until done, for at most that many seconds.</summary>
	public static bool Until(Func<bool> done, float seconds) {
		for (float t = 0; t < seconds && !done(); t += Engine.Frame)
			Engine.Run(Engine.Frame);
		return done();
	}

	public static string Log(Action action) {
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}

	public static int Secure(string key) {
		return SecurePlayerPrefs.GetInt(key);
	}

	public static void SetSecure(string key, int value) {
		SecurePlayerPrefs.SetInt(key, value);
	}
}
