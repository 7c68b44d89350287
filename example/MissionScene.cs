// The host of the mission scene: builds it the way the Inspector wires it, then plays it from
// commands typed one a line (wait SECONDS, touch LAYER, send METHOD [NUMBER], clear FLAG).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class MissionScene
{
	public static LevelManager Build()
	{
		// Clearing first drops every object, coroutine and time setting of an earlier build, so
		// FindGameObjectWithTag("Player") cannot return an older player, which would come first in
		// the scene list.
		Host.Clear();
		// MadLevelProfile.SetCompleted builds its PlayerPrefs key from this name, so this mission
		// is marked as "level_Mission_completed".
		MadLevel.currentLevelName = "Mission";
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<PlayerController>();
		GameObject manager = new GameObject("LevelManager");
		// The AudioSource must sit on the LevelManager's own object, because MonoBehaviour.audio
		// looks it up there with GetComponent.
		manager.AddComponent<AudioSource>();
		LevelManager level = manager.AddComponent<LevelManager>();
		level.OurPlayer = player;
		// These counts size the arrays the scripts index; the tests reach WildAnimal[20],
		// crystals[11] and Images[2].
		level.WildAnimal = Objects("WildAnimal", 24);
		level.gameplayobj = Objects("gameplayobj", 25);
		level.crystals = Objects("crystals", 13);
		level.Images = Objects("Images", 10);
		level.targettext = Enumerable.Range(0, 25).Select(i => Add<Text>("targettext" + i)).ToArray();
		level.Canvases = Enumerable.Range(0, 9).Select(i => Add<Canvas>("Canvas" + i)).ToArray();
		// Behaviour.enabled starts true, so the canvases are switched off here, and any canvas
		// found on later was turned on by the scripts.
		foreach (Canvas canvas in level.Canvases)
			canvas.enabled = false;
		level.Screentext = Add<Text>("Screentext");
		level.CongLevelscore = Add<Text>("CongLevelscore");
		level.LevelscorePause = Add<Text>("LevelscorePause");
		level.pauseTotalscoretext = Add<Text>("pauseTotalscoretext");
		level.faillevelscoretext = Add<Text>("faillevelscoretext");
		level.CongTotalscore = Add<Text>("CongTotalscore");
		level.Failtotalscore = Add<Text>("Failtotalscore");
		level.bar = Add<Scrollbar>("bar");
		level.fuel = Add<Scrollbar>("fuel");
		level.Cam1 = Add<Camera>("Cam1");
		level.Cam2 = Add<Camera>("Cam2");
		// With the player at the origin, Cam2 starts about 8.54 units away, the root of 3*3 + 8*8,
		// which is the distance the fail sequence is expected to keep while it orbits.
		level.Cam2.transform.position = new Vector3(0, 3, -8);
		level.PlayerHealth = 100;
		level.soundwin = new AudioClip();
		level.soundfail = new AudioClip();
		level.CollectingBonusSound = new AudioClip();
		level.questSystem = new GameObject("questSystem");
		level.cfpp = new GameObject("cfpp");
		Camera camera = Add<Camera>("Camera");
		camera.gameObject.AddComponent<miss>().cam = camera;
		return level;
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Names run from name+"0" to name+(count-1), for example "crystals0" to "crystals12", and
	/// every object starts active.
	/// </summary>
	static GameObject[] Objects(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();
	}

	// The player enters a collider on that layer.
	public static Collider Touch(LevelManager level, int layer)
	{
		// The new object joins the scene and stays there; the collider is returned so the caller
		// can see whether the scripts deactivated its object.
		GameObject thing = new GameObject("layer" + layer);
		thing.layer = layer;
		Collider collider = thing.AddComponent<Collider>();
		// SendMessage reaches every MonoBehaviour on the manager's object, which here is only the
		// LevelManager.
		level.gameObject.SendMessage("OnTriggerEnter", collider);
		return collider;
	}

	public static float TimeLeft(LevelManager level)
	{
		// GetField gives null if the private field is renamed, which throws here, and the unboxing
		// cast needs the field to be exactly a float.
		return (float)typeof(LevelManager).GetField("timeRemaining", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(level);
	}

	public static string Status(LevelManager level)
	{
		// Only enabled texts appear, each as index=text, so the line shows which target slots the
		// mission uses.
		string texts = string.Join(" ", level.targettext.Select((t, i) => t.enabled ? i + "=" + t.text : null).Where(s => s != null));
		string canvases = string.Join(",", level.Canvases.Select((c, i) => c.enabled ? i.ToString() : null).Where(s => s != null));
		string cameras = (level.Cam1.enabled ? "Cam1 " : "") + (level.Cam2.enabled ? "Cam2 " : "");
		return string.Format(CultureInfo.InvariantCulture,
			"{0} | targettext {1} | total {2} level {3} | time {4:0.0} | health {5:0.00} fuel {6:0.00} | canvases {7} | {8}| timeScale {9}",
			level.curMissions, texts, level.Screentext.text, level.LevelscorePause.text, TimeLeft(level),
			level.bar.size, level.fuel.size, canvases, cameras, Time.timeScale);
	}

	static void Main()
	{
		LevelManager level = Build();
		// 1/30 s rounds to one frame, enough for every behaviour's Start to run before the first
		// status line.
		Host.Run(1 / 30f);
		Console.WriteLine(Status(level));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// Run rounds to whole frames, so "wait 2" runs 60; send hands its number to Host.Call,
			// which converts it to the method's first parameter type, and clear sets the named
			// public field to false.
			if (words[0] == "wait")
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "touch")
				Touch(level, int.Parse(words[1]));
			else if (words[0] == "send" && words.Length > 2)
				level.gameObject.SendMessage(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
			else if (words[0] == "send")
				level.gameObject.SendMessage(words[1]);
			else if (words[0] == "clear")
				typeof(LevelManager).GetField(words[1]).SetValue(level, false);
			else
			{
				Console.WriteLine("commands: wait SECONDS, touch LAYER, send METHOD [NUMBER], clear FLAG");
				continue;
			}
			Console.WriteLine(Status(level));
		}
	}
}
