// Stand-in for the Unity engine (UnityEngine): vectors, time, input, PlayerPrefs, Application and
// Debug, with only the members that the game's scripts, the scenes and the player call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's length in scaled seconds: 0.02 × timeScale, set when the frame begins.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Input
	{
		/// <summary>
		/// The device's tilt; the player sets it.
		/// </summary>
		public static Vector3 acceleration { get; set; }
	}

	/// <summary>
	/// Integers kept in a plain key=value file, so that they survive a restart as on a device.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = null;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file).Where(l => l.Contains('=')))
					{
						int split = line.LastIndexOf('=');
						values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1), CultureInfo.InvariantCulture);
					}
				}
			}
			return values;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Loads the scene at the end of the current frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestLoad(index);
		}

		public static void LoadLevelAsync(string name)
		{
			Engine.RequestLoad(name);
		}

		/// <summary>
		/// There is no browser or network here: the address is printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}
}
