// The jobs of ../shared/JOBS.md, each played on the example's scene through the stand-in's frame loop.
using UnityEngine;
using Xunit;

public class JobTests
{
	static LevelManager Play(string mission)
	{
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
		Host.Run(0.1f);
	}

	[Fact]
	public void StartSetsUpTheSavedMission()
	{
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

		level = Play("");
		Assert.Equal("M1", level.curMissions);
		Assert.Equal("M1", PlayerPrefs.GetString("Missionrs"));
		Assert.True(level.targettext[0].enabled && level.crystals[6].activeSelf && level.Images[0].activeSelf);
		Assert.False(level.gameplayobj[0].activeSelf);
		Host.Run(3);
		Assert.True(level.Cam1.enabled);
		Assert.False(level.Cam2.enabled);
	}

	[Fact]
	public void EachWinSetsUpTheNextMissionFromM5ToM8()
	{
		LevelManager level = Play("M5");
		level.Canvases[4].enabled = false;
		for (int i = 0; i < 2; i++)
		{
			level.shark = false;
			Take(level, 23, 22);
		}
		Assert.Equal("M6", level.curMissions);
		Assert.Equal("M6", PlayerPrefs.GetString("Missionrs"));
		Assert.True(level.Canvases[4].enabled);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { level.targets, level.targets1, level.targets2 });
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
		Assert.Equal(0.6f, level.bar.size, 3);
		Assert.Equal(-1, level.levelDecsion);

		level.Updatehealth(60);
		Host.Run(0.1f);
		Assert.False(level.OurPlayer.GetComponent<PlayerController>().enabled);
		Assert.Equal(0, level.levelDecsion);
		Assert.Same(level.soundfail, level.audio.clip);
		Assert.True(level.audio.isPlaying);
		Host.Run(3);
		Assert.True(level.Canvases[0].enabled);
		Assert.Equal(0, Time.timeScale);
	}
}
