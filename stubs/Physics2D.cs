// Stand-in for Unity's 2D physics: boxes only, gravity, triggers, bounces off solid boxes and a point
// raycast. It is not the engine's physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;
		internal readonly HashSet<BoxCollider2D> inside = new HashSet<BoxCollider2D>(), touching = new HashSet<BoxCollider2D>();

		/// <summary>A force acts for one fixed step: it adds force × fixedDeltaTime ÷ mass to the velocity.</summary>
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * (Time.fixedDeltaTime / mass);

		/// <summary>A sleeping body is at rest until something moves it.</summary>
		public void Sleep() => velocity = Vector2.zero;
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Transform transform;
		public Vector2 point;
	}

	public static class Physics2D
	{
		const float gravity = -9.81f, bounciness = 0.5f;

		/// <summary>Only the zero-length cast that src/ makes: the first active box under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			var hit = Colliders().FirstOrDefault(c => Depth(c, origin, new Vector2(0, 0)) is var d && d.x > 0 && d.y > 0);
			return hit == null ? new RaycastHit2D() : new RaycastHit2D { transform = hit.transform, point = origin };
		}

		static List<BoxCollider2D> Colliders() =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();

		/// <summary>How far a box of the given size at the point reaches into the collider on each axis.</summary>
		static Vector2 Depth(BoxCollider2D c, Vector2 at, Vector2 size)
		{
			Vector2 centre = c.transform.position;
			return new Vector2((c.size.x + size.x) / 2 - Math.Abs(centre.x - at.x), (c.size.y + size.y) / 2 - Math.Abs(centre.y - at.y));
		}

		internal static void Step(float dt)
		{
			var colliders = Colliders();
			foreach (var body in Engine.objects.SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
			{
				var box = body.GetComponent<BoxCollider2D>();
				if (!body.gameObject.activeInHierarchy || box == null)
				{
					body.inside.Clear();
					body.touching.Clear();
					continue;
				}
				body.velocity += new Vector2(0, gravity * body.gravityScale * dt);
				body.transform.position += (Vector3)(body.velocity * dt);
				foreach (var other in colliders.Where(c => c.gameObject != body.gameObject))
				{
					Vector2 at = body.transform.position, depth = Depth(other, at, box.size);
					if (depth.x <= 0 || depth.y <= 0)
					{
						if (depth.x < -0.01f || depth.y < -0.01f)
							body.touching.Remove(other);
						continue;
					}
					if (other.isTrigger)
					{
						if (body.inside.Add(other))
							Engine.Send(body.gameObject, "OnTriggerEnter2D", other);
						continue;
					}
					// Pushed out along the shallower axis; the speed into the box turns back, halved.
					Vector3 away = other.transform.position - body.transform.position;
					if (depth.x < depth.y)
					{
						body.transform.position -= new Vector3(Math.Sign(away.x) * depth.x, 0);
						if (body.velocity.x * away.x > 0)
							body.velocity.x *= -bounciness;
					}
					else
					{
						body.transform.position -= new Vector3(0, Math.Sign(away.y) * depth.y);
						if (body.velocity.y * away.y > 0)
							body.velocity.y *= -bounciness;
					}
					if (body.touching.Add(other))
						Engine.Send(body.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
				}
				foreach (var left in body.inside.Where(c => !colliders.Contains(c) || Depth(c, body.transform.position, box.size) is var d && (d.x <= 0 || d.y <= 0)).ToList())
				{
					body.inside.Remove(left);
					Engine.Send(body.gameObject, "OnTriggerExit2D", left);
				}
			}
		}
	}
}
