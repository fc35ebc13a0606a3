// Stand-in for UnityEngine's runtime services (Unity can't be had here): time, input, screen, prefs,
// scene loading, logging, immediate-mode GUI buttons and WWW downloads, plus Host, which does the
// engine's part: it runs the frames and builds each scene that Application.LoadLevel names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f, fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty, openedURL;
		public static bool quitCalled;
		internal static string levelToLoad;

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			openedURL = url;
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			quitCalled = true;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		/// <summary>The device's tilt; the host sets it.</summary>
		public static Vector3 acceleration;
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class GUI
	{
		public static GUISkin skin;

		/// <summary>True in the OnGUI pass of the frame where the host clicked inside position.</summary>
		public static bool Button(Rect position, Texture image) => Host.click is Vector2 at && position.Contains(at);
	}

	public class WaitForSeconds
	{
		internal readonly float until;
		public WaitForSeconds(float seconds) => until = Time.time + seconds;
	}

	/// <summary>
	/// Answers http(s)://HOST/PATH from the file HOST/PATH under the folder that the WWW_ROOT setting
	/// names (by default www beside the program), so no request leaves this machine.
	/// </summary>
	public class WWW
	{
		public readonly string url;
		public readonly bool isDone = true;
		public readonly float progress = 1f;
		public readonly string error;
		public readonly byte[] bytes;

		public WWW(string url)
		{
			this.url = url;
			Uri uri = new Uri(url);
			string root = Environment.GetEnvironmentVariable("WWW_ROOT") ?? Path.Combine(AppContext.BaseDirectory, "www");
			string file = Path.Combine(root, uri.Host, uri.AbsolutePath.TrimStart('/'));
			if (File.Exists(file)) bytes = File.ReadAllBytes(file);
			else error = "404 Not Found: " + url;
		}

		/// <summary>Gives the texture the downloaded image's size; without an image it does nothing.</summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes == null) return;
			StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(bytes);
			tex.width = image.Width;
			tex.height = image.Height;
		}
	}

	/// <summary>The host's part: scenes by name, frames, and the key presses and clicks of the next frame.</summary>
	public static class Host
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Vector2? click;

		public static void PressKey(KeyCode key) => Input.pressed.Add(key);

		/// <summary>A click at a GUI point, seen by the next frame's OnGUI pass.</summary>
		public static void Click(float x, float y) => click = new Vector2(x, y);

		/// <summary>Empties the scene and the prefs and winds the clock back, for a fresh run.</summary>
		public static void Reset()
		{
			GameObject.all.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0f;
			Time.timeScale = 1f;
			Application.levelToLoad = null;
			Application.openedURL = null;
			Application.quitCalled = false;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		/// <summary>
		/// Awake for newly active behaviours, then Start, then FixedUpdate, coroutines, Update,
		/// LateUpdate, OnPreCull and OnGUI; a level asked for is loaded last.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			foreach (MonoBehaviour b in Behaviours(true).Where(b => !b.awoken).ToArray())
			{
				b.awoken = true;
				b.Call("Awake");
			}
			foreach (MonoBehaviour b in Behaviours(true).Where(b => !b.started && b.enabled).ToArray())
			{
				b.started = true;
				if (b.Call("Start") is IEnumerator routine) b.StartCoroutine_Auto(routine);
			}
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Send("FixedUpdate");
			foreach (MonoBehaviour b in Behaviours(false).ToArray())
			{
				if (!b.gameObject.activeInHierarchy) b.routines.Clear();
				foreach (var r in b.routines.ToArray().Where(r => r.frame < Time.frameCount && Ready(r.routine.Current)))
				{
					b.routines.Remove(r);
					b.StartCoroutine_Auto(r.routine);
				}
			}
			Send("Update");
			Send("LateUpdate");
			Send("OnPreCull");
			Send("OnGUI");
			Input.pressed.Clear();
			click = null;
			if (Application.levelToLoad is string level)
			{
				Application.levelToLoad = null;
				GameObject.all.RemoveAll(o => !o.transform.root.gameObject.keep);
				Application.loadedLevelName = level;
				if (scenes.TryGetValue(level, out Action build)) build();
			}
		}

		private static bool Ready(object yielded) => yielded switch
		{
			WaitForSeconds wait => Time.time >= wait.until,
			WWW www => www.isDone,
			_ => true,
		};

		private static IEnumerable<MonoBehaviour> Behaviours(bool activeOnly) =>
			GameObject.all.Where(o => !activeOnly || o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

		private static void Send(string methodName)
		{
			foreach (MonoBehaviour b in Behaviours(true).ToArray())
			{
				if (b.enabled && b.gameObject.activeInHierarchy) b.Call(methodName);
			}
		}
	}
}
