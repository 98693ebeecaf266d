// Stand-in for the rest of the Unity engine that the scripts call: time, saved prefs, the
// application, sound, the animator, maths and the UI text. No rendering, sound or animation playback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A writable field that Engine.Step sets each frame to 0.02 times the time scale; in Unity
		/// deltaTime is a read-only property.
		/// </summary>
		public static float deltaTime;
	}

	// Kept in a plain text file, one "key=value" a line, so they last across scenes and runs.
	public static class PlayerPrefs
	{
		public static string path = "prefs.txt";

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, int> Read()
		{
			return File.Exists(path)
				? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
				: new Dictionary<string, int>();
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			// Plays nothing: it prints "Sound: " and the object's name, where Unity plays the
			// source's clip.
			Debug.Log("Sound: " + name);
		}
	}

	public class Animator : Component
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			return parameters.TryGetValue(name, out var value) && (bool)value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			// The maximum is never returned, because NextDouble is below 1; Unity's float Range
			// includes both ends.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left { get { return new Vector3(-1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1); } }
		public static Vector3 down { get { return new Vector3(0, -1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
