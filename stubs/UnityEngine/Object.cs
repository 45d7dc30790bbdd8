// Stand-in for Unity's scene objects (not the real engine): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, with only the members that src/ and example/ use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Scene objects held in Engine's plain lists; unlike Unity, SetActive and changes to enabled
	/// send no OnEnable or OnDisable, and any string can be set as a tag.
	/// </summary>
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>Applied at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				Engine.destroyQueue.Add(obj);
			}
		}

		static bool Gone(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.destroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return !Gone(obj);
		}

		public override bool Equals(object other)
		{
			return other is Object obj ? this == obj : other == null && Gone(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool _active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf
		{
			get { return _active; }
		}

		public bool activeInHierarchy
		{
			get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			_active = value;
			if (value)
			{
				Engine.Awake(components);
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Awake(new List<Component> { component });
			return component;
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent<Rigidbody2D>(); }
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return gameObject.rigidbody2D; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(string methodName)
		{
			StartCoroutine(methodName, null);
		}

		/// <summary>Runs the named method of this script as a coroutine, with its one argument if it takes one.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			var method = Engine.Method(GetType(), methodName);
			// A method name that this script lacks throws here, since the lookup gives null, while
			// Unity logs an error and starts nothing.
			Engine.Run(this, methodName, (IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, null, routine);
		}

		/// <summary>Stops every coroutine of this script started under that name.</summary>
		public void StopCoroutine(string methodName)
		{
			Engine.Stop(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		Vector3 _position;
		Transform _parent;
		readonly List<Transform> _children = new List<Transform>();
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>World position; children move with it.</summary>
		public Vector3 position
		{
			get { return _position; }
			set
			{
				Vector3 delta = value - _position;
				_position = value;
				foreach (Transform child in _children)
				{
					child.position += delta;
				}
			}
		}

		/// <summary>Setting it keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?._children.Remove(this);
				_parent = value;
				value?._children.Add(this);
			}
		}
	}
}
