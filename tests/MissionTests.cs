// What the scripts do, each played on the example's scene through the stand-in's frame loop.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MissionTests
{
	static LevelManager Play(string mission)
	{
		// The mission is saved before Build so that Start, called in the first of Run(0.1)'s three
		// frames, finds it; PlayerPrefs lives in a file, so this also replaces what an earlier
		// test left.
		PlayerPrefs.SetString("Missionrs", mission);
		LevelManager level = MissionScene.Build();
		Host.Run(0.1f);
		return level;
	}

	// The player touches a collider on each layer, then a few frames run.
	static void Take(LevelManager level, params int[] layers)
	{
		foreach (int layer in layers)
			MissionScene.Touch(level, layer);
		// Three frames after the touches let Update react to them.
		Host.Run(0.1f);
	}

	[Fact]
	public void StartSetsUpTheSavedMission()
	{
		// Portrait is set first, so Landscape afterwards can only come from the mission's start.
		Screen.orientation = ScreenOrientation.Portrait;
		LevelManager level = Play("M3");
		Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
		Assert.Equal("M3", level.curMissions);
		Assert.True(level.targettext[3].enabled && level.targettext[4].enabled && level.targettext[19].enabled);
		Assert.False(level.targettext[0].enabled || level.targettext[17].enabled);
		Assert.True(level.gameplayobj[0].activeSelf && level.WildAnimal[20].activeSelf && level.Images[2].activeSelf);
		Assert.False(level.crystals[6].activeSelf || level.Images[0].activeSelf);
		Assert.True(level.Canvases[3].enabled && level.Canvases[4].enabled);
		Assert.Equal(1f, level.fuel.size, 2);
		Assert.Equal(1f, level.bar.size);
		Assert.Equal(new[] { 0, 0 }, new[] { level.targets, level.targets1 });

		// An empty saved mission is expected to fall back to M1 and to be saved back as M1.
		level = Play("");
		Assert.Equal("M1", level.curMissions);
		Assert.Equal("M1", PlayerPrefs.GetString("Missionrs"));
		Assert.True(level.targettext[0].enabled && level.crystals[6].activeSelf && level.Images[0].activeSelf);
		Assert.False(level.gameplayobj[0].activeSelf);
		Host.Run(3);
		// Run(3) is 90 frames, after which the intro is expected to end on Cam1 alone.
		Assert.True(level.Cam1.enabled);
		Assert.False(level.Cam2.enabled);
	}

	[Fact]
	public void EachWinSetsUpTheNextMissionFromM5ToM8()
	{
		LevelManager level = Play("M5");
		// Switched off so the later assert shows the win turned it back on.
		level.Canvases[4].enabled = false;
		for (int i = 0; i < 2; i++)
		{
			// shark is cleared before each pair of touches on layers 23 and 22; two rounds are
			// expected to finish M5.
			level.shark = false;
			Take(level, 23, 22);
		}
		Assert.Equal("M6", level.curMissions);
		Assert.Equal("M6", PlayerPrefs.GetString("Missionrs"));
		Assert.True(level.Canvases[4].enabled);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { level.targets, level.targets1, level.targets2 });
		// A single layer-23 touch in M6 must not win.
		Take(level, 23);
		Assert.Equal("M6", level.curMissions);

		level.nami = false;
		Take(level, 14, 23);
		Take(level, 14, 23);
		Assert.Equal("M7", level.curMissions);
		level.nami = false;
		Take(level, 15, 22);
		level.nami = false;
		Take(level, 22);
		// With layer 22 touched twice in M7, canvas 7 is still off; the third touch wins M7 and
		// shows it.
		Assert.False(level.Canvases[7].enabled);
		Take(level, 22);
		Assert.Equal("M8", level.curMissions);
		Assert.True(level.Canvases[7].enabled);
	}

	[Fact]
	public void TheTotalLastsFromStartToStartAndAwardsAddToIt()
	{
		PlayerPrefs.SetInt("TotalScore", 250);
		LevelManager level = Play("M1");
		Assert.All(new[] { level.Screentext, level.pauseTotalscoretext, level.CongTotalscore, level.Failtotalscore }, t => Assert.Equal("250", t.text));
		Assert.Equal(250, PlayerPrefs.GetInt("TotalScore"));

		level.UpdateScr(50);
		Host.Run(0.1f);
		Assert.All(new[] { level.LevelscorePause, level.CongLevelscore, level.faillevelscoretext }, t => Assert.Equal("50", t.text));
		// 300 is the saved 250 plus the 50 just scored.
		Assert.Equal("300", level.Screentext.text);
		Take(level, 8, 8, 8, 8);
		Assert.Equal("M2", level.curMissions);
		Assert.Equal(550, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void DamageToZeroKillsThePlayerAndLosesTheLevel()
	{
		LevelManager level = Play("M1");
		Host.Run(3);
		level.Updatehealth(40);
		Host.Run(0.1f);
		// From the build's health of 100, a 40-point hit leaves bar.size at 0.6 and levelDecsion
		// still at -1.
		Assert.Equal(0.6f, level.bar.size, 3);
		Assert.Equal(-1, level.levelDecsion);

		level.Updatehealth(60);
		Host.Run(0.1f);
		// 60 more reaches 0: the player's controller is expected off, levelDecsion 0 and the fail
		// clip playing.
		Assert.False(level.OurPlayer.GetComponent<PlayerController>().enabled);
		Assert.Equal(0, level.levelDecsion);
		Assert.Same(level.soundfail, level.audio.clip);
		Assert.True(level.audio.isPlaying);
		Host.Run(3);
		Assert.True(level.Canvases[0].enabled);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PickupsActByTheCollidersLayer()
	{
		LevelManager level = Play("M1");
		float time = MissionScene.TimeLeft(level);
		GameObject target = MissionScene.Touch(level, 8).gameObject;
		Assert.False(target.activeSelf);
		Assert.Equal(1, level.targets);
		// Each layer-8 or layer-9 pickup hides its object and adds 25 seconds, so time left grows
		// by 25, then 50; layer 3 changes neither.
		Assert.Equal(time + 25, MissionScene.TimeLeft(level));

		GameObject diamond = MissionScene.Touch(level, 9).gameObject;
		Assert.False(diamond.activeSelf);
		Assert.True(level.crystals[11].activeSelf);
		Assert.Equal(time + 50, MissionScene.TimeLeft(level));

		GameObject other = MissionScene.Touch(level, 3).gameObject;
		Assert.True(other.activeSelf);
		Assert.Equal(time + 50, MissionScene.TimeLeft(level));
		Host.Run(1 / 30f);
		Assert.Equal(1, level.targets);
		Assert.Equal("50", level.LevelscorePause.text);
	}

	[Fact]
	public void CountdownDrivesTheFuelBarWarnsAndLosesAtZero()
	{
		LevelManager level = Play("M1");
		Host.Run(75);
		// 75 seconds is 2250 frames; fuel is expected to equal time left over 150, and 0.5 here
		// means 75 of a 150-second start remain.
		Assert.Equal(MissionScene.TimeLeft(level) / 150, level.fuel.size, 3);
		Assert.Equal(0.5f, level.fuel.size, 2);
		float time = MissionScene.TimeLeft(level);
		level.Updatehealths(30);
		// Updatehealths adds to the time at once, with no frame run.
		Assert.Equal(time + 30, MissionScene.TimeLeft(level));

		// This runs until 15.5 seconds remain; the warning canvas 5 is expected on at 12.5 left
		// and off again at 9.5, still undecided (-1), and the loss comes after those 9.5 seconds,
		// 285 frames.
		Host.Run(MissionScene.TimeLeft(level) - 15.5f);
		Assert.False(level.Canvases[5].enabled);
		Host.Run(3);
		Assert.True(level.Canvases[5].enabled);
		Host.Run(3);
		Assert.False(level.Canvases[5].enabled);
		Assert.Equal(-1, level.levelDecsion);
		Host.Run(9.5f);
		Assert.Equal(0, level.levelDecsion);
	}

	[Fact]
	public void FailSequenceOrbitsThePlayerThenPausesOnTheFailScreenOnce()
	{
		LevelManager level = Play("M1");
		Host.Run(3);
		Vector3 player = level.OurPlayer.transform.position;
		Vector3 start = level.Cam2.transform.position;
		level.levelDecsion = 0;
		Host.Run(1);
		Assert.False(level.Cam1.enabled);
		Assert.True(level.Cam2.enabled);
		Vector3 now = level.Cam2.transform.position;
		Assert.Equal((start - player).magnitude, (now - player).magnitude, 3);
		// Seen from the player at the origin, Cam2's start (0,3,-8) has angle 0, so after one
		// second the orbit is expected to have turned it 4.5 to 5.1 degrees at an unchanged
		// distance.
		Assert.InRange(System.Math.Atan2(-now.x, -now.z) * 180 / System.Math.PI, 4.5, 5.1);
		Assert.False(level.Canvases[0].enabled);

		Host.Run(2.1f);
		Assert.True(level.Canvases[0].enabled);
		Assert.Equal(0, Time.timeScale);
		// Turned off by hand, Cam2 stays off, so the sequence runs only once.
		level.Cam2.enabled = false;
		Host.Run(0.1f);
		Assert.False(level.Cam2.enabled);
	}

	[Fact]
	public void AdvertsFollowWinsAndFailsOnAndroidOnly()
	{
		// These statics outlive each test and each Build, so the counts are reset here.
		LeadBoltWrapper.alerts = LeadBoltWrapper.interstitials = Advertisement.shown = 0;
		Advertisement.ready = false;
		Application.platform = RuntimePlatform.Android;
		LevelManager level = Play("M1");
		Take(level, 8, 8, 8, 8);
		Host.Run(1.5f);
		Assert.Equal(0, LeadBoltWrapper.alerts);
		Host.Run(0.5f);
		// The LeadBolt alert after a win is expected between 1.5 and 2 seconds, and a fail gives
		// one interstitial within 3.2 seconds.
		Assert.Equal(1, LeadBoltWrapper.alerts);
		level.levelDecsion = 0;
		Host.Run(3.2f);
		Assert.Equal(1, LeadBoltWrapper.interstitials);

		// With a Unity ad ready, the M3 win shows it instead of another alert.
		Advertisement.ready = true;
		level = Play("M3");
		level.shark = false;
		Take(level, 15);
		Host.Run(2);
		Assert.Equal(1, Advertisement.shown);
		Assert.Equal(1, LeadBoltWrapper.alerts);

		// Platform is static too; off Android, neither the win nor the fail adds to any count.
		Application.platform = RuntimePlatform.LinuxPlayer;
		level = Play("M1");
		Take(level, 8, 8, 8, 8);
		level.levelDecsion = 0;
		Host.Run(3.2f);
		Assert.Equal(1, Advertisement.shown);
		Assert.Equal(1, LeadBoltWrapper.alerts);
		Assert.Equal(1, LeadBoltWrapper.interstitials);
	}

	[Fact]
	public void SoundsPlayThroughTheLevelManagersAudioSource()
	{
		LevelManager level = Play("M1");
		level.BonusCollected();
		Assert.Same(level.CollectingBonusSound, level.audio.clip);
		Assert.True(level.audio.isPlaying);
		MissionScene.Touch(level, 8);
		Assert.Same(level.soundwin, level.audio.clip);
		Assert.True(level.audio.isPlaying);
	}

	[Fact]
	public void MarkLevelCompletedMarksTheCurrentLevelAndSavesTheTotal()
	{
		LevelManager level = Play("M1");
		// The flag is reset first because PlayerPrefs outlives tests, so 1 can only come from
		// MarkLevelCompleted.
		PlayerPrefs.SetInt("level_Mission_completed", 0);
		level.UpdateScr(50);
		level.gameObject.SendMessage("MarkLevelCompleted");
		Assert.Equal(1, PlayerPrefs.GetInt("level_Mission_completed"));
		Assert.Equal(level.prevScore, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void HouseHintShowsForFiveSeconds()
	{
		LevelManager level = Play("M1");
		level.StartCoroutine("house");
		// StartCoroutine runs house to its first yield at once, so canvas 6 is on before any
		// frame; it is expected off between 4.9 seconds (147 frames) and 5.1.
		Assert.True(level.Canvases[6].enabled);
		Host.Run(4.9f);
		Assert.True(level.Canvases[6].enabled);
		Host.Run(0.2f);
		Assert.False(level.Canvases[6].enabled);
	}

	[Fact]
	public void MissTurnsItsCameraOffAtStart()
	{
		Play("M1");
		// The only miss sits on the "Camera" object from Build.
		miss script = (miss)Object.FindObjectOfType(typeof(miss));
		Assert.False(script.cam.enabled);
	}

	[Fact]
	public void AFlagClearedEarlyCountsOnceInTheMissionThatReadsIt()
	{
		LevelManager level = Play("M3");
		// The layer-14 touch comes in M3, before shark is cleared; once M4 starts it is expected
		// to count as one in targets1 and none in targets.
		MissionScene.Touch(level, 14);
		level.shark = false;
		Take(level, 15);
		Assert.Equal("M4", level.curMissions);
		Host.Run(1);
		Assert.Equal(0, level.targets);
		Assert.Equal(1, level.targets1);
	}

	[Fact]
	public void TheIntroRestoresPlayAndTheFailPauseHoldsEveryWait()
	{
		LevelManager level = Play("M1");
		Time.timeScale = 0.5f;
		level.Cam1.enabled = false;
		level.Cam2.enabled = true;
		Host.Run(6);
		// With timeScale at 0.5 and the cameras swapped, six seconds of frames are expected to
		// bring back full speed and Cam1.
		Assert.Equal(1, Time.timeScale);
		Assert.True(level.Cam1.enabled);
		Assert.False(level.Cam2.enabled);

		level.levelDecsion = 0;
		Host.Run(3.2f);
		float time = MissionScene.TimeLeft(level);
		level.StartCoroutine("house");
		Host.Run(10);
		// After the fail pause timeScale is 0, so deltaTime is 0 and Time.time stands still:
		// house's wait never ends, and ten seconds of frames change neither time left nor canvas
		// 6.
		Assert.Equal(time, MissionScene.TimeLeft(level));
		Assert.True(level.Canvases[6].enabled);
	}
}
