// Stand-in for Unity's Time, Application, Debug, WaitForSeconds, SerializeField and PlayerPrefs
// (not the real engine): game time is 0.02 s a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime
		{
			get { return 0.02f; }
		}

		public static float time
		{
			get { return Engine.frame * 0.02f; }
		}
	}

	public static class Application
	{
		public static string loadedLevelName
		{
			get { return Engine.loadedLevel; }
		}

		/// <summary>The scene loads at the end of the frame; the last call in a frame wins.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Engine.quitting = true;
			Console.WriteLine("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>Nothing is drawn here.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	/// <summary>Kept in memory for the session.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

		public static float GetFloat(string key, float defaultValue)
		{
			return _floats.TryGetValue(key, out float value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			_floats[key] = value;
		}
	}
}
