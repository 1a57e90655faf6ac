/*
 * Runs whole levels through Level.Load and Level.Play and checks the resulting scene: the briefing
 * chosen by level name or button, pause and keys, clicks, kill quotas, the hits each animal takes,
 * time bonuses, failures and the timer. Each test loads a fresh scene, but Time.timeScale,
 * Application.loadedLevelName and the MadLevelProfile sets are static and Load does not reset
 * them. Tests therefore run one at a time, and some set Time.timeScale or the timer by hand before
 * checking.
 */
using System;
using System.IO;
using MadLevelManager;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests {
	
	static string Text(GameObject obj)
	{
		return obj.GetComponent<UILabel>().text;
	}
	
	static string Skin(GameObject animal)
	{
		return animal.GetComponent<SkinnedMeshRenderer>().material.mainTexture.name;
	}
	
	static bool InScene(GameObject obj)
	{
		return Array.IndexOf(Engine.Objects, obj) >= 0;
	}
	
	static bool Plays(GameObject animal, string clip)
	{
		return animal.GetComponent<Animation>().IsPlaying(clip);
	}
	
	static int Seconds(Level level)
	{
		return level.TimerLabel.GetComponent<timer>().Seconds;
	}
	
	/// <summary>
	/// The test fails at the first action that Play does not recognise.
	/// </summary>
	static Level Play(string levelName, params string[] actions)
	{
		Level level = Level.Load(levelName);
		foreach (string action in actions)
		{
			Assert.True(level.Play(action));
		}
		return level;
	}
	
	[Theory]
	[InlineData("Level 1", "A gorilla had", "Gorilla", false)]
	[InlineData("Level 30", "A mountain gorilla had", "MountainGorilla", true)]
	[InlineData("Level 60", "A congo gorilla had", "CongoGorilla", true)]
	public void LevelNamePicksTheGorillaSetup(string levelName, string briefing, string skin, bool headshot)
	{
		Level level = Play(levelName);
		AudioSource music = level.Music.GetComponent<AudioSource>();
		
		Assert.StartsWith(briefing, Text(level.Briefing));
		Assert.Equal(skin, Skin(level.Gorilla));
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("GorillaMusic", music.clip.name);
		// A level with a gorilla setup is expected to remove the stag from the scene.
		Assert.False(InScene(level.Stag));
		Assert.Equal(headshot, level.Gorilla.GetComponent<Hit_Body>().headshot);
	}
	
	[Fact]
	public void UnlistedLevelKeepsBothAnimalsAndTheInspectorValues()
	{
		// A level name with no setup keeps the values Load wrote, so the counter shows its quota
		// of 3.
		Level level = Play("Practice");
		
		Assert.True(InScene(level.Stag) && InScene(level.Gorilla));
		Assert.False(level.Music.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Stag", Skin(level.Stag));
		Assert.Equal("0/3", Text(level.CounterLabel));
	}
	
	[Theory]
	[InlineData("Animal2", "Kill the white stags\n", "WhiteStag", "StagMusic", false)]
	[InlineData("Animal3Headshot", "Kill the spotted stags only", "SpottedStag", "StagHeadshotMusic", true)]
	public void StagBriefingFromItsButton(string method, string briefing, string skin, string clip, bool headshot)
	{
		// "send Briefing Animal2" calls Animal2 on every component of the Briefing object.
		Level level = Play("Practice", "send Briefing " + method);
		AudioSource music = level.Music.GetComponent<AudioSource>();
		
		Assert.StartsWith(briefing, Text(level.Briefing));
		Assert.Equal(skin, Skin(level.Stag));
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(clip, music.clip.name);
		Assert.False(InScene(level.Gorilla));
		Assert.Equal(headshot, level.Stag.GetComponent<Hit_Body>().headshot);
	}
	
	[Fact]
	public void BriefingPausesUntilTabAndKeysDriveIt()
	{
		Level level = Play("Level 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Blank", level.Gun.GetComponent<Gun>().CrosshairImg.name);
		Assert.True(level.Briefing.activeSelf);
		
		level.Play("tab");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Crosshair", level.Gun.GetComponent<Gun>().CrosshairImg.name);
		Assert.False(level.Briefing.activeSelf);
		
		// Time.timeScale is a plain static field, so the test pauses play by hand; with the
		// briefing hidden, a tab is then expected to leave play paused.
		Time.timeScale = 0;
		level.Play("tab");
		Assert.Equal(0, Time.timeScale);
		
		Time.timeScale = 1;
		level.Play("i");
		Assert.Equal(0, Time.timeScale);
		Assert.True(level.Briefing.activeSelf);
		Assert.Equal("Blank", level.Gun.GetComponent<Gun>().CrosshairImg.name);
		
		level.Play("esc");
		// The name stays set for the rest of the test run, because nothing here clears it.
		Assert.Equal("LevelScene", Application.loadedLevelName);
	}
	
	[Fact]
	public void ClickRemovesTheInstructions()
	{
		Level level = Play("Level 1", "tab");
		Assert.True(InScene(level.Instructions));
		
		// The point (5, 5) meets no collider, so the instructions are expected to go on the click
		// alone.
		level.Play("click 5 5");
		Assert.False(InScene(level.Instructions));
	}
	
	[Fact]
	public void ClickOnTheProbeLogsItsName()
	{
		Level level = Play("Level 1");
		// Debug.Log writes to Console here, so swapping Console.Out captures it; the finally block
		// restores it even when an assertion fails.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			level.Play("click 5 5");
			Assert.Equal("", log.ToString());
			// Only the probe's sphere lies on the ray from (100, 100).
			level.Play("click 100 100");
			Assert.Equal("Probe", log.ToString().Trim());
		}
		finally
		{
			Console.SetOut(console);
		}
	}
	
	/// <summary>
	/// The quota is the level number divided by four and rounded up: 4 gives 1, 5 gives 2 and 60
	/// gives 15. Practice keeps the 3 that Load set.
	/// </summary>
	[Theory]
	[InlineData("Level 4", 1)]
	[InlineData("Level 5", 2)]
	[InlineData("Level 60", 15)]
	[InlineData("Practice", 3)]
	public void KillQuotaComesInBlocksOfFour(string levelName, int quota)
	{
		Level level = Play(levelName);
		
		Assert.Equal("0/" + quota, Text(level.CounterLabel));
	}
	
	[Fact]
	public void ReachingTheQuotaFinishesTheLevelWithThreeStars()
	{
		Level level = Play("Level 5");
		DeerCount counter = level.CounterLabel.GetComponent<DeerCount>();
		
		// The test calls the counter directly, with no frame; the third call is expected not to
		// push the count past the quota.
		counter.UpdateAnimalCount();
		Assert.Equal("1/2", Text(level.CounterLabel));
		Assert.False(level.LevelFinish.activeSelf);
		
		counter.UpdateAnimalCount();
		counter.UpdateAnimalCount();
		Assert.Equal("2/2", Text(level.CounterLabel));
		Assert.True(level.LevelFinish.activeSelf);
		// The profile is static, so these flags stay set for later tests.
		Assert.True(MadLevelProfile.IsCompleted("Level 5"));
		Assert.True(MadLevelProfile.GetLevelBoolean("Level 5", "star_1") && MadLevelProfile.GetLevelBoolean("Level 5", "star_2") && MadLevelProfile.GetLevelBoolean("Level 5", "star_3"));
	}
	
	static void CountsFromTheInspectorValue<T>(string levelName, int quota) where T : MonoBehaviour, new()
	{
		Level level = Play(levelName);
		GameObject label = new GameObject("Counter");
		label.AddComponent<UILabel>();
		// dynamic lets one helper set DeerLeft and LevelFinish on three counter types that share
		// those field names. The frame then runs their Start, which is expected to show DeerLeft
		// against the quota.
		dynamic counter = label.AddComponent<T>();
		counter.DeerLeft = quota - 1;
		counter.LevelFinish = level.LevelFinish;
		Engine.Frame(Level.FrameSeconds, null);
		Assert.Equal((quota - 1) + "/" + quota, Text(label));
		
		label.SendMessage("DeerUpdate");
		label.SendMessage("DeerUpdate");
		Assert.Equal(quota + "/" + quota, Text(label));
		Assert.True(level.LevelFinish.activeSelf);
		Assert.True(MadLevelProfile.GetLevelBoolean(levelName, "star_3"));
	}
	
	[Fact]
	public void OtherCountersUseTheirOwnQuotas()
	{
		CountsFromTheInspectorValue<DeerCountAnimal>("Level 10", 10);
		CountsFromTheInspectorValue<DeerCountAnimalHead>("Level 20", 10);
		CountsFromTheInspectorValue<DeerCountHead>("Level 19", 12);
	}
	
	[Fact]
	public void FourBodyShotsKillAGorillaAndBringTheNext()
	{
		Level level = Play("Level 5", "body", "body", "body");
		Assert.True(Plays(level.Gorilla, "run"));
		Assert.True(InScene(level.Gorilla));
		
		// The timer is set to 20 so that the kill bonus shows: 20 plus 30 gives the expected 50.
		level.TimerLabel.GetComponent<timer>().Seconds = 20;
		level.Play("body");
		Assert.False(InScene(level.Gorilla));
		// The replacement comes from Instantiate, hence the "(Clone)" suffix.
		Assert.Equal("GORILLA(Clone)", level.FirstAnimal().name);
		Assert.Equal("1/2", Text(level.CounterLabel));
		Assert.Equal(50, Seconds(level));
	}
	
	[Fact]
	public void TwoHeadShotsKillAGorilla()
	{
		Level level = Play("Level 6", "tab", "head");
		Assert.True(Plays(level.Gorilla, "run"));
		
		Hit_Head head = level.Gorilla.GetComponent<Hit_Head>();
		// Hitting outside Play runs no frame, so the death clip shows while the count is still
		// unchanged. AnimalController counts the kill and destroys the gorilla only in the next
		// Update.
		Level.Hit(head);
		Assert.True(Plays(level.Gorilla, "death"));
		Assert.Equal("0/2", Text(level.CounterLabel));
		
		Engine.Frame(Level.FrameSeconds, null);
		Assert.False(InScene(level.Gorilla));
		Assert.Equal("GORILLA(Clone)", level.FirstAnimal().name);
		Assert.Equal("1/2", Text(level.CounterLabel));
		Assert.Equal(59, Seconds(level));
	}
	
	[Theory]
	[InlineData("body", 2)]
	[InlineData("head", 1)]
	public void StagDiesSooner(string part, int hits)
	{
		Level level = Play("Practice");
		// Every hit before the last one is expected only to make the stag run.
		for (int hit = 1; hit < hits; hit++)
		{
			level.Play(part);
			Assert.True(Plays(level.Stag, "run"));
		}
		
		level.Play(part);
		Assert.False(InScene(level.Stag));
		Assert.Equal("1/3", Text(level.CounterLabel));
	}
	
	[Fact]
	public void NoReplacementForTheLastKill()
	{
		// With a quota of 1, the first kill finishes the level and no replacement is expected.
		Level level = Play("Level 4", "head", "head");
		
		Assert.Null(level.FirstAnimal());
		Assert.True(level.LevelFinish.activeSelf);
		Assert.True(MadLevelProfile.IsCompleted("Level 4"));
	}
	
	[Fact]
	public void KillBonusOnBothSidesOfThirtySeconds()
	{
		Level level = Play("Practice");
		level.TimerLabel.GetComponent<timer>().Seconds = 20;
		level.Play("head");
		Assert.Equal(50, Seconds(level));
		
		// From 30, the bonus of the next two kills is expected to stop at 59.
		level.TimerLabel.GetComponent<timer>().Seconds = 30;
		level.Play("head");
		level.Play("head");
		Assert.Equal(59, Seconds(level));
	}
	
	[Fact]
	public void BodyHitOnAHeadshotLevelFails()
	{
		// A body hit on a headshot level is expected to fail the level, retag the gorilla and
		// count no kill.
		Level level = Play("Level 6", "tab", "body");
		
		Assert.True(level.LevelFail.activeSelf);
		Assert.Equal("deadbody", level.Gorilla.tag);
		Assert.True(Plays(level.Gorilla, "run"));
		Assert.Equal("0/2", Text(level.CounterLabel));
	}
	
	[Fact]
	public void ForbiddenHitFails()
	{
		Level level = Play("Level 1", "tab", "dont");
		
		Assert.True(level.LevelFail.activeSelf);
	}
	
	[Fact]
	public void TimerCountsGameSecondsDownToZero()
	{
		// The briefing keeps Time.timeScale at 0, so the 12 frames of "wait 3" give deltaTime 0
		// and the timer stays at 59.
		Level level = Play("Level 1", "wait 3");
		Assert.Equal("59", Text(level.TimerLabel));
		
		level.Play("tab");
		// The tab frame itself still runs at scale 0; the next 12 frames add 12 × 0.25 = 3
		// seconds, taking 59 to 56.
		level.Play("wait 3");
		Assert.Equal("56", Text(level.TimerLabel));
		
		level.TimerLabel.GetComponent<timer>().Seconds = 1;
		// From 1, the first whole second takes the timer to 0, and the loop in timer stops
		// decrementing there.
		level.Play("wait 3");
		Assert.Equal("0", Text(level.TimerLabel));
	}
}
