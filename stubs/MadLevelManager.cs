// Stand-in for Mad Level Manager (namespace MadLevelManager): the level being played, which the
// host sets when it loads the scene, and the profile's completed flag per level, kept in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string currentLevelName;
	}

	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed)
		{
			PlayerPrefs.SetInt("level_" + levelName + "_completed", completed ? 1 : 0);
		}
	}
}
