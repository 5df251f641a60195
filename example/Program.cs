// The host: plays the engine's part. It loads the Splash scene, then reads one command a line
// from standard input (wait, call, set, key, show) until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main() {
		Scenes.Register();
		Engine.Load("Splash");
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
				try {
					Command(words);
				} catch (Exception e) {
					Console.WriteLine(line + ": " + e.Message);
				}
		}
	}

	static void Command(string[] words) {
		switch (words[0]) {
		case "wait":
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "key":
			Engine.Press(words[1]);
			break;
		case "set":
			var target = Active(words[1]);
			if (target.GetComponent<Toggle>() is Toggle toggle)
				toggle.isOn = words[2] == "on";
			else
				target.GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
			break;
		case "call":
			target = Active(words[1]);
			target.SendMessage(words[2], words.Length > 3 ? Argument(target, words[2], words[3]) : null);
			break;
		case "show":
			foreach (var text in GameObject.FindObjectsOfType<Text>())
				Console.WriteLine(text.gameObject.name + ": " + text.text);
			foreach (var box in GameObject.FindObjectsOfType<Toggle>())
				Console.WriteLine(box.gameObject.name + ": " + (box.isOn ? "on" : "off"));
			foreach (var slider in GameObject.FindObjectsOfType<Slider>())
				Console.WriteLine(slider.gameObject.name + ": " + slider.value);
			break;
		default:
			throw new ArgumentException("no such command");
		}
	}

	static GameObject Active(string name) {
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	/// <summary>
	/// The word as the method's parameter asks for it: text, a number, or the named object (itself,
	/// its component, or a Collision with it).
	/// </summary>
	static object Argument(GameObject target, string method, string word) {
		var receiver = target.GetComponents<MonoBehaviour>().Select(b => b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)).FirstOrDefault(m => m != null);
		var type = receiver?.GetParameters().FirstOrDefault()?.ParameterType;
		if (type == null || type == typeof(string))
			return word;
		if (type == typeof(int))
			return int.Parse(word);
		var named = GameObject.Find(word) ?? Scenes.Named.GetValueOrDefault(word);
		if (!named)
			throw new ArgumentException("no object " + word);
		if (type == typeof(Collision))
			return new Collision { transform = named.transform };
		if (type == typeof(GameObject))
			return named;
		return named.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? throw new ArgumentException(word + " has no " + type.Name);
	}
}
