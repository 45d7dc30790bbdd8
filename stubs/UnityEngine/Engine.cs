// Stand-in for the Unity engine's own loop (not the real engine): it builds the scenes that the
// host registers, sends the scripts' messages in Unity's order and runs the frames the host asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The host's scene builders, by the names the scripts load.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quitting;
		/// <summary>The objects of the loaded scene, in the order they were made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string loadedLevel;
		internal static string pendingLevel;
		internal static int frame;
		static bool _building;
		static GameObject _pointed;
		static readonly List<Routine> _routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public int frame;
			public float resumeAt;
			public bool done;
		}

		/// <summary>Every object goes, the named scene is built, then its scripts wake in the order they were made.</summary>
		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Console.WriteLine("Level '" + name + "' couldn't be loaded");
				return;
			}
			pendingLevel = null;
			foreach (GameObject obj in objects.ToArray())
			{
				Kill(obj);
			}
			_routines.Clear();
			destroyQueue.Clear();
			Physics2D.contacts.Clear();
			loadedLevel = name;
			Console.WriteLine("Loaded scene " + name);
			_building = true;
			scenes[name]();
			_building = false;
			Awake(objects.SelectMany(o => o.components).ToList());
		}

		public static void Frame()
		{
			frame++;
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started && script.enabled && Live(script))
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			MouseMessages();
			Each("FixedUpdate");
			Physics2D.Step();
			Each("Update");
			foreach (Routine routine in _routines.ToArray())
			{
				if (!routine.done && routine.frame < frame && Time.time >= routine.resumeAt - 0.0001f)
				{
					routine.done = !routine.owner || !Step(routine);
				}
			}
			_routines.RemoveAll(r => r.done || !r.owner);
			GUI.drawn.Clear();
			Each("OnGUI");
			foreach (Object obj in destroyQueue.ToArray())
			{
				Kill(obj);
			}
			destroyQueue.Clear();
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		internal static void Awake(List<Component> components)
		{
			if (_building)
			{
				return;
			}
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
			{
				if (!script.awoken && Live(script))
				{
					script.awoken = true;
					Send(script, "Awake");
				}
			}
		}

		/// <summary>Runs until the first yield at once; later steps run in the frames' coroutine phase.</summary>
		internal static void Run(MonoBehaviour owner, string name, IEnumerator body)
		{
			var routine = new Routine { owner = owner, name = name, body = body };
			if (Step(routine))
			{
				_routines.Add(routine);
			}
		}

		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				return false;
			}
			routine.frame = frame;
			routine.resumeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
			return true;
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (Routine routine in _routines.Where(r => ReferenceEquals(r.owner, owner) && r.name == name))
			{
				routine.done = true;
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!_methods.TryGetValue((type, name), out MethodInfo method))
			{
				method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				_methods[(type, name)] = method;
			}
			return method;
		}

		/// <summary>Calls a script's message method if it has one; an exception is logged and the frame goes on, as in Unity.</summary>
		static void Send(MonoBehaviour script, string message, object argument = null)
		{
			MethodInfo method = Method(script.GetType(), message);
			try
			{
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + script.GetType().Name + "." + message + ")");
			}
		}

		internal static void SendToObject(GameObject obj, string message, object argument = null)
		{
			foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!script.destroyed)
				{
					Send(script, message, argument);
				}
			}
		}

		static bool Live(MonoBehaviour script)
		{
			return !script.destroyed && script.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && script.enabled && Live(script))
				{
					Send(script, message);
				}
			}
		}

		/// <summary>The host names the object that the pointer is on.</summary>
		static void MouseMessages()
		{
			GameObject now = Input.pointer == null ? null : GameObject.Find(Input.pointer);
			if (_pointed != now)
			{
				if (_pointed)
				{
					SendToObject(_pointed, "OnMouseExit");
				}
				_pointed = now;
				if (now)
				{
					SendToObject(now, "OnMouseEnter");
				}
			}
			if (now)
			{
				SendToObject(now, "OnMouseOver");
				if (Input.GetMouseButtonDown(0))
				{
					SendToObject(now, "OnMouseDown");
				}
			}
		}

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components)
				{
					component.destroyed = true;
				}
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}
	}
}
