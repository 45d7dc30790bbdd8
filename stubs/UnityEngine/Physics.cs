// Stand-in for Unity's 2D physics (not the real engine, nor a physics engine): boxes centred on
// their objects, gravity, forces and velocity, push-out from static solids, contact messages,
// OverlapCircle and Raycast. No rotation, friction or bounce.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public float mass = 1f;
		internal Vector2 force;

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		/// <summary>Applied at the next physics step: the velocity changes by force × step / mass.</summary>
		public void AddForce(Vector2 force)
		{
			this.force += force;
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal abstract Vector2 HalfSize { get; }

		internal Vector2 Min
		{
			get { return (Vector2)transform.position - HalfSize; }
		}

		internal Vector2 Max
		{
			get { return (Vector2)transform.position + HalfSize; }
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override Vector2 HalfSize
		{
			get { return size * 0.5f; }
		}
	}

	/// <summary>Counts as its square.</summary>
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 HalfSize
		{
			get { return new Vector2(radius, radius); }
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public static class Physics2D
	{
		const float Touching = 0.0001f;
		/// <summary>The contacts of the last step, per pair of objects and kind (true for a trigger contact).</summary>
		internal static readonly Dictionary<(GameObject, GameObject, bool), (Collider2D, Collider2D)> contacts = new Dictionary<(GameObject, GameObject, bool), (Collider2D, Collider2D)>();

		public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask)
		{
			foreach (Collider2D collider in Colliders(layerMask))
			{
				Vector2 min = collider.Min, max = collider.Max;
				Vector2 closest = new Vector2(Mathf.Clamp(point.x, min.x, max.x), Mathf.Clamp(point.y, min.y, max.y));
				if ((closest - point).magnitude <= radius)
				{
					return collider;
				}
			}
			return null;
		}

		/// <summary>The nearest collider on the mask that the ray meets within the distance.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			direction = direction.normalized;
			var hit = new RaycastHit2D();
			foreach (Collider2D collider in Colliders(layerMask))
			{
				float enter = 0f, exit = distance;
				if (Slab(origin.x, direction.x, collider.Min.x, collider.Max.x, ref enter, ref exit)
					&& Slab(origin.y, direction.y, collider.Min.y, collider.Max.y, ref enter, ref exit))
				{
					hit.collider = collider;
					distance = enter;
				}
			}
			return hit;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (Mathf.Abs(direction) < 1e-6f)
			{
				return origin >= min && origin <= max;
			}
			float near = (min - origin) / direction, far = (max - origin) / direction;
			enter = System.Math.Max(enter, System.Math.Min(near, far));
			exit = System.Math.Min(exit, System.Math.Max(near, far));
			return enter <= exit;
		}

		static List<Collider2D> Colliders(int layerMask = ~0)
		{
			return Engine.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
				.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
		}

		/// <summary>One fixed step: move the bodies, push them out of static solids, then send the contact messages, the ones that end first.</summary>
		internal static void Step()
		{
			float step = Time.deltaTime;
			List<Collider2D> colliders = Colliders();
			foreach (Rigidbody2D body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody2D).Where(b => b != null).ToList())
			{
				body.velocity += new Vector2(0f, -9.81f * body.gravityScale * step) + body.force * (step / body.mass);
				body.force = Vector2.zero;
				body.position += body.velocity * step;
				foreach (Collider2D mine in colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger))
				{
					foreach (Collider2D other in colliders.Where(c => !c.isTrigger && c.gameObject.rigidbody2D == null))
					{
						PushOut(body, mine, other);
					}
				}
			}

			var now = new Dictionary<(GameObject, GameObject, bool), (Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && Touch(a, b))
					{
						now.TryAdd((a.gameObject, b.gameObject, a.isTrigger || b.isTrigger), (a, b));
					}
				}
			}
			foreach (var pair in contacts.Where(p => !now.ContainsKey(p.Key)).ToList())
			{
				Send(pair.Key, pair.Value, "Exit");
			}
			foreach (var pair in now)
			{
				Send(pair.Key, pair.Value, contacts.ContainsKey(pair.Key) ? "Stay" : "Enter");
			}
			contacts.Clear();
			foreach (var pair in now)
			{
				contacts.Add(pair.Key, pair.Value);
			}
		}

		/// <summary>Trigger contacts send Enter, Stay and Exit; solid ones Enter and Exit, to the scripts of both objects.</summary>
		static void Send((GameObject, GameObject, bool) key, (Collider2D, Collider2D) colliders, string phase)
		{
			bool trigger = key.Item3;
			if (!trigger && phase == "Stay")
			{
				return;
			}
			string message = trigger ? "OnTrigger" + phase + "2D" : "OnCollision" + phase + "2D";
			if (key.Item1)
			{
				Engine.SendToObject(key.Item1, message, trigger ? colliders.Item2 : new Collision2D { collider = colliders.Item2 });
			}
			if (key.Item2)
			{
				Engine.SendToObject(key.Item2, message, trigger ? colliders.Item1 : new Collision2D { collider = colliders.Item1 });
			}
		}

		/// <summary>Boxes that meet edge to edge still touch.</summary>
		static bool Touch(Collider2D a, Collider2D b)
		{
			return a.Min.x <= b.Max.x + Touching && b.Min.x <= a.Max.x + Touching
				&& a.Min.y <= b.Max.y + Touching && b.Min.y <= a.Max.y + Touching;
		}

		/// <summary>Pushes the body out along the shallower axis, and it stops on that axis.</summary>
		static void PushOut(Rigidbody2D body, Collider2D mine, Collider2D other)
		{
			Vector2 offset = (Vector2)mine.transform.position - (Vector2)other.transform.position;
			float overlapX = mine.HalfSize.x + other.HalfSize.x - Mathf.Abs(offset.x);
			float overlapY = mine.HalfSize.y + other.HalfSize.y - Mathf.Abs(offset.y);
			if (overlapX <= 0f || overlapY <= 0f)
			{
				return;
			}
			if (overlapX < overlapY)
			{
				body.position += new Vector2(offset.x < 0f ? -overlapX : overlapX, 0f);
				body.velocity.x = 0f;
			}
			else
			{
				body.position += new Vector2(0f, offset.y < 0f ? -overlapY : overlapY);
				body.velocity.y = 0f;
			}
		}
	}
}
