// Stand-in for Unity's drawing state (not the real engine, and no renderer): what each renderer,
// text, animator and GUI call would show, kept for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Art is not here: a sprite is its name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
	}

	/// <summary>No sound here.</summary>
	public class AudioSource : Behaviour
	{
		public void Play()
		{
		}
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	/// <summary>Keeps its parameters; the clip it plays is as long as its scene says.</summary>
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float clipLength;

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetInteger(string name, int value)
		{
			parameters[name] = value;
		}

		public int GetInteger(string name)
		{
			return parameters.TryGetValue(name, out object value) ? (int)value : 0;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { length = clipLength };
		}
	}

	/// <summary>Orthographic, on a screen of Screen.width × Screen.height.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 viewport = ScreenToViewportPoint(position);
			return new Vector3(transform.position.x + (viewport.x - 0.5f) * 2f * orthographicSize * Screen.width / Screen.height,
				transform.position.y + (viewport.y - 0.5f) * 2f * orthographicSize, transform.position.z + position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x <= x + width && point.y >= y && point.y <= y + height;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + width + " x " + height + ")";
		}
	}

	/// <summary>Records what is drawn in each frame; GUI rects count from the top of the screen.</summary>
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text)
		{
			drawn.Add("label \"" + text + "\" at " + position);
		}

		/// <summary>Follows mouse 0 held inside its rect.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Vector3 mouse = Input.mousePosition;
			if (Input.GetMouseButton(0) && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y)))
			{
				value = Mathf.Clamp(leftValue + (mouse.x - position.x) / position.width * (rightValue - leftValue), leftValue, rightValue);
			}
			drawn.Add("slider " + value.ToString("0.##") + " of " + leftValue + " to " + rightValue + " at " + position);
			return value;
		}
	}
}
