// The start: plays the host's part for the engine stand-in in stubs/. It builds, in C#, the objects
// that each scene named by the code needs, runs frames, and takes typed lines.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	// How far each of the pieces P1-P16 moves PlacePeice1's cursor in x, y and z.
	static readonly float[] Offsets = { 0,0,1, 0,0,2, .5f,0,2, -.5f,0,2, 0,0,3, 1,0,3, -1,0,3, 0,0,4, 2,0,4, -2,0,4, 0,.5f,2, 0,-.5f,2, 0,1,3, 0,-1,3, 0,2,4, 0,-2,4 };

	static GameObject Add(string name, params Component[] parts) => new GameObject(name, parts);
	static Text Label(string name) { var text = new Text(); Add(name, text); return text; }

	public static void Build(string scene) {
		switch (scene) {
		case "Intro": Add("Intro", new AnimSwch()); break;
		case "Start": Add("Menu", new PG { TE = Label("TE"), TN = Label("TN"), TH = Label("TH") }); break;
		case "Music": Add("Sound", new Sound(), new AudioSource()); Add("M", new AudioSource()); break;
		case "GameE": Game(4, new Scoree()); break;
		case "GameN": Game(5, new Scoren()); break;
		case "GameH": Game(7, new Scoreh()); break;
		case "ColorCo": Colours(); break;
		}
	}

	static void Game(float speed, Component score) {
		var camera = Add("Camera", new Camera());
		var body = new Rigidbody();
		var look = new MeshRenderer();
		Add("Ball", new Move { RB = body, Cam = camera, Speed = speed, CamPos = new Vector3(0, 0, -1) }, body, look, score).transform.position = new Vector3(0, .5f, 0);
		Add("Score", new Text());
		Add("Clr", new Clr { SkyC = camera.GetComponent<Camera>(), BallC = look });
		for (int i = 0; i < 16; i++) {
			float x = Offsets[3 * i], y = Offsets[3 * i + 1], z = Offsets[3 * i + 2];
			// From where the piece is placed to where the next one starts; two wide, its top as high as its higher end.
			var box = new BoxCollider { center = new Vector3(x / 2, y / 2 - .25f, z / 2), size = new Vector3(Math.Abs(x) + 2, Math.Abs(y) + .5f, z) };
			var piece = Add("P" + (i + 1), new MeshRenderer(), box, new KillP { Killer = camera });
			piece.tag = "Track";
			piece.transform.position = new Vector3(-1000, -1000, -1000);
		}
		// The ground from the ball to where the first piece is placed, and a trigger far below the track.
		Add("Ground", new BoxCollider { center = new Vector3(0, -.25f, 2.5f), size = new Vector3(2, .5f, 15) });
		Add("Placer", new PlacePeice1());
		Add("Below", new BoxCollider { center = new Vector3(0, -35, 0), size = new Vector3(1e6f, 10, 1e7f), isTrigger = true });
	}

	// Sliders S1-S9: ball, track and sky red, green and blue, starting at Clr's colours for when none are stored.
	static void Colours() {
		float[] start = { 255, 127, 0, 255, 255, 255, 0, 127, 255 };
		var s = new Slider[9];
		for (int i = 0; i < 9; i++) Add("S" + (i + 1), s[i] = new Slider { value = start[i] });
		Image Preview(string name, int i) {
			var image = new Image();
			Add(name, image);
			Add(name + "Slide", new Slide { R = s[i], G = s[i + 1], B = s[i + 2], Color = image, TColor = Label(name + "Label") });
			return image;
		}
		var save = new RectTransform();
		var load = new RectTransform();
		Add("SaveB", save);
		Add("LoadB", load);
		// Before the Slides, so that a loaded slot reaches the previews in the same frame.
		var saveLoad = new SaveLoad { Colors = new float[9], SaveB = save, LoadB = load,
			S1 = s[0], S2 = s[1], S3 = s[2], S4 = s[3], S5 = s[4], S6 = s[5], S7 = s[6], S8 = s[7], S9 = s[8] };
		Add("SaveLoad", saveLoad);
		(saveLoad.B, saveLoad.T, saveLoad.S) = (Preview("Ball", 0), Preview("Track", 3), Preview("Sky", 6));
	}

	// What a player would see of one object, or null.
	static string Describe(GameObject g) =>
		g.name.EndsWith("(Clone)") ? null
		: g.GetComponent<Move>() != null ? $"ball at {g.transform.position} {g.GetComponent<MeshRenderer>().material.color}"
		: g.GetComponent<Camera>() is Camera c ? $"sky {c.backgroundColor}"
		: g.GetComponent<Text>() is Text t ? g.name + (t.text != null ? " " + t.text : " " + t.color)
		: g.GetComponent<Slider>() is Slider s ? $"{g.name} {s.value:0.##}"
		: g.GetComponent<Image>() is Image i ? $"{g.name} {i.color}"
		: g.GetComponent<AudioSource>() is AudioSource a ? $"{g.name} volume {a.volume}"
		: null;

	public static void Show() {
		Console.WriteLine($"scene {Application.loadedLevelName} at {Time.frameCount * Time.deltaTime:0.00} s");
		var seen = GameObject.All.Select(Describe).Where(d => d != null).ToList();
		var pieces = GameObject.All.Where(g => g.name.EndsWith("(Clone)")).ToList();
		if (pieces.Count > 0) seen.Add($"{pieces.Count} track pieces {pieces[0].GetComponent<MeshRenderer>().material.color}");
		foreach (var row in seen.Chunk(5))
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
			string scene = Application.loadedLevelName;
			for (int i = 0; i < frames; i++) Engine.Frame();
			// A new scene's scripts start and update once before it is shown.
			if (Application.loadedLevelName != scene) Engine.Frame();
			Scenes.Show();
		}
	}
}
