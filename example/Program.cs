// The start: the part that Unity itself plays for the game. It registers the scenes (Scenes.cs),
// loads the first one and runs the frames from typed commands, one a line (README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Invariant culture for this thread and later ones, so float.Parse and the "0.00" formats
		// use a dot on any machine and "0.5" reads as a half.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// These flags are read when a scene's builder runs, so they must be set before the first
		// Engine.Load below.
		Scenes.mobile = args.Contains("--mobile");
		Scenes.deviceCannotUseGooglePlay = args.Contains("--no-play-games");
		Scenes.Register();
		// The first argument that does not start with "--" names the first scene; with none,
		// Splash is loaded.
		Engine.Load(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Splash");
		string line;
		// Stops when a script quits, when input runs out or when Run returns false; each line runs
		// all its frames before the next line is read.
		while (!Engine.quitting && (line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	/// <summary>Runs one command; false once the program should end.</summary>
	public static bool Run(string line)
	{
		// Split drops empty words, so repeated spaces are harmless; rest joins every word after
		// the command with single spaces, or is null for a bare command.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? string.Join(" ", words.Skip(1)) : null;
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "wait":
					Frames(Seconds(words[1]));
					break;
				case "press":
					Hold(words[1], 1);
					break;
				case "hold":
					Hold(words[1], Seconds(words[2]));
					break;
				case "click":
					// A tap: the pointer comes on, mouse 0 is down for a frame and up the next, the pointer leaves.
					Input.pointer = rest;
					Input.buttons[0] = true;
					Frames(1);
					Input.buttons[0] = false;
					Frames(1);
					Input.pointer = null;
					Frames(1);
					break;
				case "point":
					Input.pointer = rest;
					Frames(1);
					break;
				case "mouse":
					// The button number indexes Input.buttons, which has three slots, so 3 or more
					// ends in the IndexOutOfRangeException caught below.
					int button = int.Parse(words[1]);
					Input.mousePosition = new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0f);
					Input.buttons[button] = true;
					Frames(Seconds(words[4]));
					Input.buttons[button] = false;
					Frames(1);
					break;
				case "touch":
					// At least two frames, so a touch always has a Began frame and an Ended frame.
					Touch(int.Parse(words[1]), new Vector2(float.Parse(words[2]), float.Parse(words[3])), Math.Max(2, Seconds(words[4])));
					break;
				case "load":
					Engine.Load(rest);
					break;
				case "look":
					Look(rest);
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("Unknown command: " + line);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// Missing words, numbers that don't parse and unknown key names (Enum.Parse throws
			// ArgumentException) end here; any other exception still ends the program.
			Console.WriteLine("Cannot read: " + line);
		}
		// A script may have asked to quit during the frames just run.
		return !Engine.quitting;
	}

	static int Seconds(string seconds)
	{
		// Seconds become whole frames, at least one: if deltaTime were 0.02, "0.5" gives 25 frames
		// and "0.001" gives 1.
		return Math.Max(1, (int)Math.Round(double.Parse(seconds) / Time.deltaTime));
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quitting; i++)
		{
			Engine.Frame();
		}
	}

	static void Hold(string keyName, int frames)
	{
		// Case is ignored, so "space" and "Space" both give KeyCode.Space.
		KeyCode key = Enum.Parse<KeyCode>(keyName, true);
		Input.keys.Add(key);
		Frames(frames);
		// The extra frame after release lets Input record the key as up, so a following press is
		// seen as a new key-down.
		Input.keys.Remove(key);
		Frames(1);
	}

	/// <summary>One finger: Began, then Stationary, then Ended.</summary>
	static void Touch(int finger, Vector2 position, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			// With three frames the phases are Began, Stationary, Ended; with two, Began and
			// Ended.
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
			Input.touches.Add(new UnityEngine.Touch { fingerId = finger, tapCount = 1, phase = phase, position = position });
			Frames(1);
			// Each frame sees only the one touch added for it.
			Input.touches.Clear();
		}
	}

	/// <summary>What would be on screen: each active object (or the one named) and the GUI of the last frame.</summary>
	static void Look(string name)
	{
		Console.WriteLine("Scene " + Application.loadedLevelName + " at " + Time.time.ToString("0.00") + " s");
		foreach (GameObject obj in Engine.objects.Where(o => o.activeInHierarchy && (name == null || o.name == name)))
		{
			// The cast drops z; the parent test uses Unity's object-to-bool check, so a missing or
			// destroyed parent is left out.
			var parts = new List<string> { obj.name + " at " + (Vector2)obj.transform.position + (obj.transform.parent ? " on " + obj.transform.parent.name : "") };
			foreach (Component component in obj.GetComponents<Component>())
			{
				switch (component)
				{
					// SpriteRenderer is matched before Renderer, since in Unity a SpriteRenderer
					// is a Renderer and the general case would take it first.
					case SpriteRenderer sprite:
						parts.Add("sprite " + (sprite.sprite ? sprite.sprite.name : "none") + (sprite.enabled ? "" : " (hidden)") + " colour " + sprite.color);
						break;
					case Renderer renderer:
						parts.Add("renderer " + (renderer.enabled ? "on" : "off") + " layer \"" + renderer.sortingLayerName + "\" order " + renderer.sortingOrder);
						break;
					case GUIText text:
						parts.Add("text \"" + text.text + "\" colour " + text.color);
						break;
					// An animator with no parameters adds nothing; float parameters print with at
					// most two decimals.
					case Animator animator when animator.parameters.Count > 0:
						parts.Add("animator " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + (p.Value is float f ? f.ToString("0.##") : p.Value))));
						break;
					case Rigidbody2D body:
						parts.Add("velocity " + body.velocity + " gravity " + body.gravityScale);
						break;
				}
			}
			Console.WriteLine(string.Join(", ", parts));
		}
		// GUI.drawn holds only what OnGUI drew in the last frame, as Engine.Frame clears it just
		// before OnGUI.
		foreach (string drawn in GUI.drawn)
		{
			Console.WriteLine("GUI " + drawn);
		}
	}
}
