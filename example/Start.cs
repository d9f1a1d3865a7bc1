// The start: plays the host's part for the engine stand-in in stubs/. It builds, in C#, the objects
// that each scene named by the code needs, runs frames, and takes typed lines.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	static GameObject Add(string name, params Component[] parts) => new GameObject(name, parts);
	static Text Label(string name) { var text = new Text(); Add(name, text); return text; }

	public static void Build(string scene) {
		switch (scene) {
		case "Intro": Add("Intro", new AnimSwch()); break;
		case "Start": Add("Menu", new PG { TE = Label("TE"), TN = Label("TN"), TH = Label("TH") }); break;
		case "Music": Add("Sound", new Sound(), new AudioSource()); Add("M", new AudioSource()); break;
		}
	}

	// What a player would see of one object, or null.
	static string Describe(GameObject g) =>
		g.GetComponent<Text>() is Text t ? g.name + (t.text != null ? " " + t.text : " " + t.color)
		: g.GetComponent<AudioSource>() is AudioSource a ? $"{g.name} volume {a.volume}"
		: null;

	public static void Show() {
		Console.WriteLine($"scene {Application.loadedLevelName} at {Time.frameCount * Time.deltaTime:0.00} s");
		foreach (var row in GameObject.All.Select(Describe).Where(d => d != null).Chunk(5))
			Console.WriteLine("  " + string.Join(" | ", row));
	}
}

public static class Program {
	public static void Main() {
		Console.WriteLine("Type a number of seconds to run, a button (PlayE, L, Save, ...), or a slider and its value (S1 200).");
		Engine.Begin(Scenes.Build, "Intro");
		Scenes.Show();
		for (string line; (line = Console.ReadLine()) != null;) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			int frames = 1;
			if (float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
			else if (words.Length > 1) {
				if (GameObject.Find(words[0])?.GetComponent<Slider>() is Slider slider && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
					slider.value = value;
			} else Engine.Send(words[0]);
			for (int i = 0; i < frames; i++) Engine.Frame();
			Scenes.Show();
		}
	}
}
