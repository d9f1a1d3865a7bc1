using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through the scenes as the start builds them and the stand-in's frame loop.
public class Jobs {
	public Jobs() { PlayerPrefs.File = System.IO.Path.GetTempFileName(); }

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
		Press("PlayN");
		Engine.Frame();
		Assert.Same(sound, Get<AudioSource>("Sound"));
		Assert.Same(music, Get<AudioSource>("M"));
		Assert.Equal((0.25f, 0.25f), (sound.volume, music.volume));
	}
}
