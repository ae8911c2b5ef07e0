// Stand-in for Unity's physics (UnityEngine.Physics, Rigidbody, Collider, SphereCollider, BoxCollider, Collision, ContactPoint, RaycastHit): bodies move by their velocity; solid colliders that overlap and approach bounce as equal, elastic balls; colliders that begin to overlap get trigger or collision messages; rays and sphere casts find the nearest collider. No forces or gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Each physics step moves every non-kinematic body by its velocity, then tests each pair of
	/// active colliders. The touching set carries contact state from step to step, so a pair gets a
	/// message only when it begins to overlap. Casts test each collider on the layer mask and keep
	/// the nearest hit.
	/// </summary>
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal bool active
		{
			get { return gameObject.activeInHierarchy; }
		}
	}

	public sealed class SphereCollider : Collider
	{
		/// <summary>
		/// The radius is used as set, without the transform's scale, which Unity applies to sphere
		/// colliders.
		/// </summary>
		public float radius = 0.5f;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// ToLocal and ToWorld use only position and rotation, so the box size also ignores the
		/// transform's scale, unlike in Unity.
		/// </summary>
		internal Vector3 ToLocal(Vector3 point)
		{
			return Quaternion.Inverse(transform.rotation) * (point - transform.position);
		}

		internal Vector3 ToWorld(Vector3 local)
		{
			return transform.rotation * local;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }

		public Vector3 normal { get; internal set; }

		public Collider thisCollider { get; internal set; }

		public Collider otherCollider { get; internal set; }
	}

	public sealed class Collision
	{
		public ContactPoint[] contacts { get; internal set; }

		public Collider collider
		{
			get { return contacts[0].otherCollider; }
		}

		public Rigidbody rigidbody
		{
			get { return collider.rigidbody; }
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }

		public Vector3 normal { get; internal set; }

		public float distance { get; internal set; }

		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return SphereCast(ray.origin, 0f, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return SphereCast(origin, 0f, direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			direction = direction.normalized;
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider collider in Colliders().Where(collider => (layerMask & 1 << collider.gameObject.layer) != 0))
			{
				float distance;
				Vector3 normal;
				if (Cast(collider, origin, radius, direction, out distance, out normal) && distance <= maxDistance && distance < hitInfo.distance)
				{
					hitInfo = new RaycastHit { point = origin + direction * distance - normal * radius, normal = normal, distance = distance, collider = collider };
				}
			}
			return hitInfo.collider != null;
		}

		private static bool Cast(Collider collider, Vector3 origin, float radius, Vector3 direction, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			SphereCollider sphere = collider as SphereCollider;
			if (sphere != null)
			{
				Vector3 center = sphere.transform.position;
				float reach = sphere.radius + radius;
				Vector3 toOrigin = origin - center;
				if (toOrigin.magnitude < reach)
				{
					return false;
				}
				float b = Vector3.Dot(toOrigin, direction);
				float c = Vector3.Dot(toOrigin, toOrigin) - reach * reach;
				float discriminant = b * b - c;
				if (discriminant < 0f || b > 0f)
				{
					return false;
				}
				distance = -b - (float)Math.Sqrt(discriminant);
				normal = (origin + direction * distance - center).normalized;
				return true;
			}
			BoxCollider box = (BoxCollider)collider;
			Vector3 start = box.ToLocal(origin);
			Vector3 way = Quaternion.Inverse(box.transform.rotation) * direction;
			float[] from = { start.x, start.y, start.z };
			float[] step = { way.x, way.y, way.z };
			float[] half = { box.size.x / 2f + radius, box.size.y / 2f + radius, box.size.z / 2f + radius };
			if (Math.Abs(from[0]) < half[0] && Math.Abs(from[1]) < half[1] && Math.Abs(from[2]) < half[2])
			{
				return false;
			}
			float enter = float.MinValue;
			float exit = float.MaxValue;
			int face = 0;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(step[axis]) < 1E-06f)
				{
					if (Math.Abs(from[axis]) > half[axis])
					{
						return false;
					}
					continue;
				}
				float near = (-Math.Sign(step[axis]) * half[axis] - from[axis]) / step[axis];
				float far = (Math.Sign(step[axis]) * half[axis] - from[axis]) / step[axis];
				if (near > enter)
				{
					enter = near;
					face = axis;
				}
				exit = Math.Min(exit, far);
			}
			if (enter > exit || enter < 0f)
			{
				return false;
			}
			distance = enter;
			float[] faceNormal = new float[3];
			faceNormal[face] = -Math.Sign(step[face]);
			normal = box.ToWorld(new Vector3(faceNormal[0], faceNormal[1], faceNormal[2]));
			return true;
		}

		internal static void Simulate(float step)
		{
			float fastest = Colliders().Select(collider => collider.rigidbody).Where(Moving).Select(body => body.velocity.magnitude * step).DefaultIfEmpty(0f).Max();
			int parts = Math.Max(1, (int)Math.Ceiling(fastest / 0.25f));
			for (int part = 0; part < parts; part++)
			{
				Step(step / parts);
			}
		}

		private static void Step(float step)
		{
			List<Collider> colliders = Colliders().ToList();
			foreach (Rigidbody body in colliders.Select(collider => collider.rigidbody).Where(Moving))
			{
				body.transform.position = body.transform.position + body.velocity * step;
			}
			touching.RemoveWhere(pair => !pair.Item1.active || !pair.Item2.active);
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					Rigidbody bodyA = a.rigidbody;
					Rigidbody bodyB = b.rigidbody;
					bool trigger = a.isTrigger || b.isTrigger;
					if (bodyA == null && bodyB == null || !trigger && !Moving(bodyA) && !Moving(bodyB))
					{
						continue;
					}
					Vector3 normal;
					Vector3 point;
					if (!a.active || !b.active || !Overlap(a, b, out normal, out point))
					{
						touching.Remove((a, b));
						continue;
					}
					if (!trigger)
					{
						Bounce(bodyA, bodyB, normal);
					}
					// Only enter messages are sent; Unity also sends the matching Stay and Exit
					// messages.
					if (!touching.Add((a, b)))
					{
						continue;
					}
					if (trigger)
					{
						Send(a, "OnTriggerEnter", b);
						Send(b, "OnTriggerEnter", a);
					}
					else
					{
						Send(a, "OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = a, otherCollider = b } } });
						Send(b, "OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { point = point, normal = -normal, thisCollider = b, otherCollider = a } } });
					}
				}
			}
		}

		private static bool Moving(Rigidbody body)
		{
			return body != null && !body.isKinematic;
		}

		private static void Bounce(Rigidbody a, Rigidbody b, Vector3 normal)
		{
			float alongA = Moving(a) ? Vector3.Dot(a.velocity, normal) : 0f;
			float alongB = Moving(b) ? Vector3.Dot(b.velocity, normal) : 0f;
			if (alongA >= alongB)
			{
				return;
			}
			if (Moving(a))
			{
				a.velocity = a.velocity + normal * ((Moving(b) ? alongB : -alongA) - alongA);
			}
			if (Moving(b))
			{
				b.velocity = b.velocity + normal * ((Moving(a) ? alongA : -alongB) - alongB);
			}
		}

		private static void Send(Collider collider, string message, object argument)
		{
			if (collider.active)
			{
				foreach (MonoBehaviour script in collider.gameObject.Components.OfType<MonoBehaviour>().ToList())
				{
					script.Send(message, argument);
				}
			}
		}

		private static bool Overlap(Collider a, Collider b, out Vector3 normal, out Vector3 point)
		{
			normal = Vector3.zero;
			point = Vector3.zero;
			// Two boxes never overlap in this stub, so box pairs neither bounce nor get messages,
			// unlike in Unity.
			if (a is BoxCollider && b is BoxCollider)
			{
				return false;
			}
			if (a is BoxCollider)
			{
				bool overlap = Overlap(b, a, out normal, out point);
				normal = -normal;
				return overlap;
			}
			SphereCollider sphere = (SphereCollider)a;
			Vector3 center = sphere.transform.position;
			SphereCollider otherSphere = b as SphereCollider;
			if (otherSphere != null)
			{
				Vector3 between = center - otherSphere.transform.position;
				normal = between.normalized;
				point = otherSphere.transform.position + normal * otherSphere.radius;
				return between.magnitude < sphere.radius + otherSphere.radius - 1E-04f;
			}
			BoxCollider box = (BoxCollider)b;
			Vector3 local = box.ToLocal(center);
			Vector3 closest = new Vector3(Mathf.Clamp(local.x, -box.size.x / 2f, box.size.x / 2f), Mathf.Clamp(local.y, -box.size.y / 2f, box.size.y / 2f), Mathf.Clamp(local.z, -box.size.z / 2f, box.size.z / 2f));
			Vector3 outside = local - closest;
			normal = box.ToWorld(outside.normalized);
			point = box.transform.position + box.ToWorld(closest);
			return outside.magnitude < sphere.radius - 1E-04f;
		}

		private static IEnumerable<Collider> Colliders()
		{
			// Only the first collider on each object is used, where Unity uses all of them.
			return Player.objects.Where(gameObject => gameObject.activeInHierarchy).Select(gameObject => gameObject.GetComponent<Collider>()).Where(collider => collider != null);
		}

		internal static void Clear()
		{
			touching.Clear();
		}
	}

	public sealed class Camera : Component
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return Player.objects.Where(gameObject => gameObject.activeInHierarchy && gameObject.tag == "MainCamera").Select(gameObject => gameObject.camera).FirstOrDefault(camera => camera != null); }
		}

		private float halfHeight(float depth)
		{
			return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = halfHeight(local.z);
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((local.x / (half * aspect) + 1f) / 2f * Screen.width, (local.y / half + 1f) / 2f * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			float half = halfHeight(1f);
			Vector3 onPlane = new Vector3((position.x / Screen.width * 2f - 1f) * half * aspect, (position.y / Screen.height * 2f - 1f) * half, 1f);
			if (orthographic)
			{
				return new Ray(transform.position + transform.rotation * new Vector3(onPlane.x, onPlane.y, 0f), transform.forward);
			}
			// The ray starts at the camera's position, where Unity starts it on the near clip
			// plane.
			return new Ray(transform.position, transform.rotation * onPlane);
		}
	}
}
