/*
 * Each test runs the game's scripts end to end. It has the engine build a scene through
 * Scenes.Build, passes time with Run or with Press (a message by name followed by one frame), and
 * then checks objects found by name, stored PlayerPrefs or the loaded scene. Where a press loads a
 * scene, one more Engine.Frame lets the new scene's scripts start and update before the checks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through the scenes as the start builds them and the stand-in's frame loop.
public class Jobs {
	/// <summary>
	/// xUnit makes a new Jobs for each test, so every test gets its own empty temp file and starts
	/// with nothing stored.
	/// </summary>
	public Jobs() { PlayerPrefs.File = System.IO.Path.GetTempFileName(); }

	/// <summary>
	/// Rounds to whole frames of 0.02 s: Run(10.4f) is 520 frames and Run(1.04f) is 52.
	/// </summary>
	static void Run(float seconds) { for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Engine.Frame(); }
	static void Press(string button) { Engine.Send(button); Engine.Frame(); }
	static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

	[Fact]
	public void IntroOpensTheMenuWithTheMusicAfterTenAndAHalfSeconds() {
		Engine.Begin(Scenes.Build, "Intro");
		Run(10.4f);
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Null(GameObject.Find("M"));
		Run(0.2f);
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("M"));
		Assert.Null(GameObject.Find("Intro"));
	}

	[Fact]
	public void MenuShowsTheBestScoresAndOpensAGame() {
		PlayerPrefs.SetInt("SE", 3);
		PlayerPrefs.SetInt("SN", 5);
		Engine.Begin(Scenes.Build, "Start");
		// This one frame runs the menu's Start, which fills the texts; SH was never stored, so TH
		// shows 0.
		Engine.Frame();
		Assert.Equal(new[] { "3", "5", "0" }, new[] { "TE", "TN", "TH" }.Select(t => Get<Text>(t).text));
		Press("PlayN");
		Assert.Equal("GameN", Application.loadedLevelName);
	}

	[Fact]
	public void MusicSurvivesLoadsAndItsVolumesFollowTheScene() {
		Engine.Begin(Scenes.Build, "Intro");
		Run(10.6f);
		var sound = Get<AudioSource>("Sound");
		var music = Get<AudioSource>("M");
		Assert.Equal((0f, 0.25f), (sound.volume, music.volume));
		Press("Colors");
		Engine.Frame();
		Assert.Equal((0.125f, 0.0625f), (sound.volume, music.volume));
		Press("Back");
		Press("PlayN");
		Engine.Frame();
		Assert.Same(sound, Get<AudioSource>("Sound"));
		Assert.Same(music, Get<AudioSource>("M"));
		Assert.Equal((0.25f, 0.25f), (sound.volume, music.volume));
	}

	static GameObject[] Pieces() => GameObject.All.Where(g => g.name.EndsWith("(Clone)")).ToArray();
	/// <summary>
	/// Builds a game without running a frame and zeroes the ball's speed before its first update,
	/// so it doesn't roll forward while the track is laid.
	/// </summary>
	static Transform Still(string game) {
		Engine.Begin(Scenes.Build, game);
		GameObject.Find("Ball").GetComponent<Move>().Speed = 0;
		return GameObject.Find("Ball").transform;
	}

	[Fact]
	public void BallRollsSteersAndATriggerEndsTheRun() {
		Engine.Begin(Scenes.Build, "GameN");
		var ball = GameObject.Find("Ball").transform;
		Run(0.5f);
		// At speed 5, 25 frames move the ball 5 × 0.5 = 2.5 along z.
		Assert.Equal(2.5f, ball.position.z, 2);
		Assert.True(GameObject.Find("Camera").transform.position.z < ball.position.z);
		Press("L");
		Run(0.3f);
		float x = ball.position.x;
		Run(0.1f);
		float turn = ball.rotation.y;
		Assert.True(ball.position.x < x && turn < 0);
		Press("NL");
		Run(0.3f);
		// turn is negative, so the range runs from 0.9·turn up to 0: after NL the turn has eased
		// at least a tenth back toward straight without passing it.
		Assert.InRange(ball.rotation.y, turn * 0.9f, 0);
		Press("R");
		Run(0.6f);
		Assert.True(ball.rotation.y > 0);
		// At x = 100 there is no box under the ball, so it falls about 30 units into the trigger
		// below in roughly 124 frames, inside the three seconds.
		ball.position = new Vector3(100, .5f, 0);
		Run(3);
		Assert.Equal("Start", Application.loadedLevelName);
	}

	[Fact]
	public void TrackIsRandomTemplatesJoinedByTheirOffsetsAndAtMostAThousand() {
		float[] offsets = { 0,0,1, 0,0,2, .5f,0,2, -.5f,0,2, 0,0,3, 1,0,3, -1,0,3, 0,0,4, 2,0,4, -2,0,4, 0,.5f,2, 0,-.5f,2, 0,1,3, 0,-1,3, 0,2,4, 0,-2,4 };
		Still("GameN");
		Run(21);
		var pieces = Pieces();
		Assert.Equal((1000, 1000), (pieces.Length, PlacePeice1.NOP));
		Assert.Equal(16, pieces.Select(p => p.name).Distinct().Count());
		Assert.Equal(new Vector3(0, 0, 10), pieces[0].transform.position);
		for (int i = 1; i < pieces.Length; i++) {
			// Strips the P and the seven characters of (Clone): P3(Clone) gives 3, so k = 6 and
			// the next piece must sit (.5, 0, 2) further on.
			int k = 3 * (int.Parse(pieces[i - 1].name[1..^7]) - 1);
			Vector3 a = pieces[i - 1].transform.position, b = pieces[i].transform.position;
			Assert.Equal((offsets[k], offsets[k + 1], offsets[k + 2]), (b.x - a.x, b.y - a.y, b.z - a.z));
		}
	}

	[Fact]
	public void PiecesBehindTheCameraGoAndTheTemplatesStay() {
		Still("GameN");
		Run(0.2f);
		var behind = Pieces()[0];
		behind.transform.position = new Vector3(0, 0, -10);
		Engine.Frame();
		Assert.DoesNotContain(behind, GameObject.All);
		Assert.Equal(Pieces().Length, PlacePeice1.NOP);
		Assert.All(Enumerable.Range(1, 16), k => Assert.NotNull(GameObject.Find("P" + k)));
	}

	[Theory]
	[InlineData("GameE", "SE", "TE", 1)]
	[InlineData("GameN", "SN", "TN", 1)]
	[InlineData("GameH", "SH", "TH", 2)]
	public void ScoreGrowsOverTheTrackAndTheBestIsSavedOncePassed(string game, string best, string menu, int tick) {
		PlayerPrefs.SetInt(best, 15 * tick);
		var ball = Still(game);
		// After 52 frames the score is 10·tick, under the stored best, which stays; one more
		// second brings it to 20·tick and the best follows.
		Run(1.04f);
		Assert.Equal("" + 10 * tick, Get<Text>("Score").text);
		Assert.Equal(15 * tick, PlayerPrefs.GetInt(best, 0));
		Run(1);
		Assert.Equal(20 * tick, PlayerPrefs.GetInt(best, 0));
		ball.position = new Vector3(100, .5f, 0);
		Run(3);
		Engine.Frame();
		Assert.Equal("" + 20 * tick, Get<Text>(menu).text);
	}

	static Slider Slider(int i) => Get<Slider>("S" + i);
	static Color Rgb(byte r, byte g, byte b) => new Color32(r, g, b, 255);

	[Fact]
	public void SlidersColourThePreviewAndItsLabelTakesTheInverse() {
		Engine.Begin(Scenes.Build, "ColorCo");
		(Slider(1).value, Slider(2).value, Slider(3).value) = (200, 60, 0);
		Engine.Frame();
		Assert.Equal(Rgb(200, 60, 0), Get<Image>("Ball").color);
		// The label takes 255 minus each channel, so (200, 60, 0) gives (55, 195, 255).
		Assert.Equal(Rgb(55, 195, 255), Get<Text>("BallLabel").color);
	}

	[Fact]
	public void PresetsSaveAndLoadASlotOnlyAfterSaveOrLoad() {
		Engine.Begin(Scenes.Build, "ColorCo");
		Slider(1).value = 200;
		Engine.Frame();
		Press("Save");
		Press("num2");
		// Slot 2 is kept under keys 20 to 28 as fractions of 255, hence the scaling back.
		var slot = Enumerable.Range(0, 9).Select(i => (int)Math.Round(PlayerPrefs.GetFloat("2" + i, -1) * 255));
		Assert.Equal(new[] { 200, 127, 0, 255, 255, 255, 0, 127, 255 }, slot);
		Slider(1).value = 10;
		// With no Save or Load pressed first, slot keys do nothing: slider 1 keeps 10 and slot 3
		// stays unstored.
		Press("num2");
		Press("num3");
		Assert.Equal((10f, -1f), (Slider(1).value, PlayerPrefs.GetFloat("30", -1)));
		Press("Load");
		Press("num2");
		Assert.Equal(200, Slider(1).value, 3);
		Press("Load");
		Press("num4");
		Assert.All(Enumerable.Range(1, 9), i => Assert.Equal(0, Slider(i).value));
	}

	[Fact]
	public void GamesShowClrsDefaultsOrTheColoursBackStored() {
		Engine.Begin(Scenes.Build, "GameE");
		Engine.Frame();
		Assert.Equal(Rgb(255, 127, 0), Get<MeshRenderer>("Ball").material.color);
		Application.LoadLevel("ColorCo");
		Engine.Frame();
		(Slider(1).value, Slider(5).value, Slider(9).value) = (200, 60, 40);
		Engine.Frame();
		Press("Back");
		Assert.Equal(("Start", 200 / 255f), (Application.loadedLevelName, PlayerPrefs.GetFloat("UsingC0", -1)));
		Press("PlayE");
		Engine.Frame();
		Assert.Equal(Rgb(200, 127, 0), Get<MeshRenderer>("Ball").material.color);
		// The sky starts at (0, 127, 255) and only its blue, S9, changed, to 40.
		Assert.Equal(Rgb(0, 127, 40), Get<Camera>("Camera").backgroundColor);
		Assert.All(Pieces(), p => Assert.Equal(Rgb(255, 60, 255), p.GetComponent<MeshRenderer>().material.color));
	}
}
