// Stand-in for the Unity engine: what the scripts call, and a frame loop.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;
	public static implicit operator bool(Object o) => o != null;
}

public class Component : Object
{
	public GameObject gameObject;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
	static double now;
	bool started;
	List<(double at, string method)> invokes = new();

	public void Invoke(string method, float time) => invokes.Add((now + time, method));
	public static void print(object message) => Debug.Log(message);
	void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

	public static void RunFrames(int count)
	{
		for (; count > 0; count--)
		{
			now += 0.1 * Time.timeScale;
			foreach (var b in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				if (!b.started)
				{
					b.started = true;
					b.Call("Start");
				}
				foreach (var i in b.invokes.Where(i => i.at <= now).ToList())
				{
					b.invokes.Remove(i);
					b.Call(i.method);
				}
				b.Call("Update");
			}
			Input.key = KeyCode.None;
		}
	}
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();

	public GameObject(string name)
	{
		this.name = name;
		scene.Add(this);
	}
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public void SetActive(bool value) => activeInHierarchy = value;
	public bool activeInHierarchy { get; private set; } = true;
	public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
}

/// <summary>
/// This stub finds the camera by the object name Main Camera, while Unity returns the first enabled
/// camera tagged MainCamera.
/// </summary>
public class Camera : Behaviour { public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>(); }

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
	public bool mute;
	public void PlayOneShot(AudioClip clip, float volume) => Debug.Log($"{clip.name} at {volume}");
}

public enum KeyCode { None, Escape }

public static class Input { public static KeyCode key; public static bool GetKeyDown(KeyCode code) => key == code; }

public static class Time { public static float timeScale = 1; }

public static class Screen { public static int sleepTimeout; }

public static class SleepTimeout { public const int NeverSleep = -1; }

public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }

public static class Application
{
	public static string loadedLevelName;
	public static int loadedLevel;

	/// <summary>
	/// Unity completes the load in the next frame; this stub records the index and empties the
	/// scene at once.
	/// </summary>
	public static void LoadLevel(int index)
	{
		Debug.Log("LoadLevel " + index);
		loadedLevel = index;
		GameObject.scene.Clear();
	}
}

public static class PlayerPrefs
{
	const string file = "PlayerPrefs.txt";

	/// <summary>
	/// Unity keeps prefs in memory until saved; here each call rereads the file.
	/// </summary>
	static Dictionary<string, int> Read() => File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
	public static int GetInt(string key, int value = 0) => Read().GetValueOrDefault(key, value);
	public static void SetInt(string key, int value)
	{
		var prefs = Read();
		prefs[key] = value;
		File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
	}
}
