// Stand-in for Unity's 2D physics, plain: bodies move by their velocity with gravity, land on static
// colliders, and touching colliders get their enter messages. Colliders are boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	/// <summary>
	/// A concrete class that can be added and sized; in Unity Collider2D is abstract, and the box
	/// size belongs to BoxCollider2D.
	/// </summary>
	public class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public Collision2D(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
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
		const float gravity = -9.81f, skin = 0.01f;
		internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			return Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0
				&& Math.Sqrt(Math.Pow(Gap(point.x, c.transform.position.x, c.size.x), 2) + Math.Pow(Gap(point.y, c.transform.position.y, c.size.y), 2)) <= radius);
		}

		static float Gap(float point, float centre, float size)
		{
			return Math.Max(Math.Abs(point - centre) - size / 2, 0);
		}

		static List<Collider2D> Colliders()
		{
			return Engine.Active().SelectMany(g => g.components).OfType<Collider2D>().ToList();
		}

		static bool Touching(Collider2D a, Collider2D b)
		{
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) <= (a.size.x + b.size.x) / 2 + skin && Math.Abs(p.y - q.y) <= (a.size.y + b.size.y) / 2 + skin;
		}

		internal static void Step(float deltaTime)
		{
			var colliders = Colliders();
			var ground = colliders.Where(c => !c.isTrigger && !c.GetComponent<Rigidbody2D>()).ToList();
			foreach (var body in colliders.Select(c => c.GetComponent<Rigidbody2D>()).Where(b => b).Distinct().ToList())
			{
				body.velocity.y += gravity * body.gravityScale * deltaTime;
				var before = body.transform.position;
				body.transform.position = before + new Vector3(body.velocity.x, body.velocity.y) * deltaTime;
				var box = body.GetComponent<Collider2D>();
				// Only a downward landing on a collider without a body is resolved. Bodies pass
				// through sides, ceilings and one another, where Unity's solver would keep them
				// apart.
				if (box.isTrigger || body.velocity.y > 0)
					continue;
				// A body that comes down onto a static collider lands on top of it.
				foreach (var c in ground.Where(c => Touching(box, c)))
				{
					var top = c.transform.position.y + c.size.y / 2;
					if (before.y - box.size.y / 2 >= top - skin)
					{
						body.transform.position = new Vector3(body.transform.position.x, top + box.size.y / 2);
						body.velocity.y = 0;
					}
				}
			}
			var touching = new HashSet<(Collider2D, Collider2D)>();
			for (var i = 0; i < colliders.Count; i++)
				for (var j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) || !Touching(a, b))
						continue;
					touching.Add((a, b));
					if (contacts.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a, "OnTriggerEnter2D", b);
						Send(b, "OnTriggerEnter2D", a);
					}
					else
					{
						Send(a, "OnCollisionEnter2D", new Collision2D(b.gameObject));
						Send(b, "OnCollisionEnter2D", new Collision2D(a.gameObject));
					}
				}
			contacts.Clear();
			contacts.UnionWith(touching);
		}

		static void Send(Collider2D to, string message, object other)
		{
			foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, message, other);
		}
	}
}
