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
}
