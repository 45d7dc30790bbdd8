using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

// The game keeps static state across scenes, as in Unity, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game at a scene as a new app session would, and plays it through the start's commands.</summary>
static class Game
{
	static StringWriter _output;

	/// <summary>A new session: the game's statics at their start values (zero, but cameFromLevel 1), no platform activated.</summary>
	public static void Start(string scene, bool mobile = false, bool signedIn = false, bool deviceCannotUseGooglePlay = false)
	{
		// The last test's input is let go of, as a new session starts with none.
		Input.keys.Clear();
		Array.Clear(Input.buttons);
		Input.pointer = null;
		Engine.Frame();
		const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		foreach (Type type in typeof(ReaperController).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			foreach (FieldInfo field in type.GetFields(statics).Where(f => !f.IsLiteral && !f.IsInitOnly))
			{
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			}
		}
		PlayerMapMovement.cameFromLevel = 1;
		typeof(PlayGamesPlatform).GetField("_instance", statics).SetValue(null, new PlayGamesPlatform());
		Social.Active = new Local();
		Engine.quitting = false;
		Scenes.mobile = mobile;
		Scenes.deviceCannotUseGooglePlay = deviceCannotUseGooglePlay;
		Scenes.Register();
		if (signedIn)
		{
			Engine.Load("GooglePlaySignIn");
			Engine.Frame();
		}
		_output = new StringWriter();
		Console.SetOut(_output);
		Engine.Load(scene);
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	public static string Printed
	{
		get { return _output.ToString(); }
	}

	public static string Scene
	{
		get { return Application.loadedLevelName; }
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static ReaperController Reaper
	{
		get { return Get<ReaperController>("Reaper"); }
	}

	public static void Place(string name, float x, float y)
	{
		GameObject.Find(name).transform.position = new Vector3(x, y, 0f);
	}
}
