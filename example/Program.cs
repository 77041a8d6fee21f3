// The engine's part: the race level, run by commands on standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// UIManager field names; Build fills each with a GameObject, and Main reports those
	/// GameObject.Find sees as active.
	/// </summary>
	const string Screens = "firstStop mainscr pausemenu lvlfail lvlcomplete";

	public static void Build()
	{
		Application.loadedLevelName = "highWayGameplay";
		Application.loadedLevel = 2;
		new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<MotionBlur>().enabled = false;
		new GameObject("inner").AddComponent<Camera>().enabled = false;
		new GameObject("NitrousIndicator").AddComponent<NitrousIndicator>();
		var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		Wire(sound, "BGM AS boost traffic", f => new GameObject(f).AddComponent<AudioSource>());
		Wire(sound, "Coins pickup crash button breaks", f => new AudioClip { name = f });
		Wire(new GameObject("UIManager").AddComponent<UIManager>(), Screens, f =>
		{
			var screen = new GameObject(f);
			// Only mainscr starts active; the other screens stay hidden from GameObject.Find.
			screen.SetActive(f == "mainscr");
			return screen;
		});
	}

	/// <summary>
	/// Assigns make(name) by reflection to each named public field of script; a name with no such
	/// field gives a null FieldInfo, so SetValue throws.
	/// </summary>
	static void Wire(object script, string fields, Func<string, object> make)
	{
		foreach (var f in fields.Split(' '))
			script.GetType().GetField(f).SetValue(script, make(f));
	}

	public static void Main()
	{
		Build();
		MonoBehaviour.RunFrames(30);
		for (string line; (line = Console.ReadLine()) != null; )
		{
			// Picks whichever of UIManager.UM and SoundManager.SM declares the named public method
			// itself, so inherited MonoBehaviour methods are not commands.
			var script = new MonoBehaviour[] { UIManager.UM, SoundManager.SM }.FirstOrDefault(s => s.GetType().GetMethod(line)?.DeclaringType == s.GetType());
			if (line == "Escape")
				Input.key = KeyCode.Escape;
			else if (script)
				script.GetType().GetMethod(line).Invoke(script, null);
			else
			{
				Console.WriteLine("unknown command: " + line);
				continue;
			}
			// LoadLevel(1) also emptied the scene; the loop ends there.
			if (Application.loadedLevel == 1)
				return;
			// Any other LoadLevel emptied the scene too, so the level is rebuilt before frames
			// resume.
			if (!GameObject.Find("UIManager"))
				Build();
			MonoBehaviour.RunFrames(10);
			Console.WriteLine($"shown {string.Join(" ", Screens.Split(' ').Where(s => GameObject.Find(s)))}; timeScale {Time.timeScale}; music muted {SoundManager.SM.BGM.mute}; boost muted {SoundManager.SM.boost.mute}; camera {UIManager.UM.camIndex}; TotalCoins {PlayerPrefs.GetInt("TotalCoins")}");
		}
	}
}
