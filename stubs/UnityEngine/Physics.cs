// Stands in for the Unity engine (not Unity's code): bodies, box colliders, raycasts and an
// orthographic camera looking along +z. Bodies pass through each other; touching only sends
// OnCollisionEnter.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Impulse
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		// Degrees a second about z.
		internal float spin;

		// Mass 1: the impulse is the change of velocity.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force;
		}

		public void AddTorque(Vector3 torque)
		{
			spin += torque.z;
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 <= size.x + other.size.x
				&& Math.Abs(a.y - b.y) * 2 <= size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2 <= size.z + other.size.z;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Ray
	{
		// Along +z, as the camera looks.
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		// The camera's rays run along +z: the nearest active box that the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Host.All<BoxCollider>())
			{
				Vector3 centre = box.transform.position;
				if (box.gameObject.activeInHierarchy && Math.Abs(ray.origin.x - centre.x) * 2 <= box.size.x
					&& Math.Abs(ray.origin.y - centre.y) * 2 <= box.size.y && centre.z + box.size.z / 2 >= ray.origin.z)
				{
					float enter = Math.Max(centre.z - box.size.z / 2 - ray.origin.z, 0);
					if (enter < nearest)
					{
						nearest = enter;
						hit.transform = box.transform;
					}
				}
			}
			return hit.transform != null;
		}

		// Gravity and velocity move each body; a box that starts to touch another sends
		// OnCollisionEnter to the scripts on both objects.
		internal static void Step()
		{
			var boxes = new List<BoxCollider>();
			foreach (BoxCollider box in Host.All<BoxCollider>())
			{
				if (box.gameObject.activeInHierarchy)
				{
					boxes.Add(box);
				}
			}
			var now = new HashSet<(int, int)>();
			foreach (Rigidbody body in Host.All<Rigidbody>())
			{
				if (body.isKinematic || !body.gameObject.activeInHierarchy)
				{
					continue;
				}
				if (body.useGravity)
				{
					body.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
				}
				body.transform.position += body.velocity * Time.deltaTime;
				body.transform.Rotate(new Vector3(0, 0, body.spin * Time.deltaTime));
				BoxCollider own = body.GetComponent<BoxCollider>();
				foreach (BoxCollider other in boxes)
				{
					if (own == null || other == own || !own.Overlaps(other))
					{
						continue;
					}
					var pair = (Math.Min(own.id, other.id), Math.Max(own.id, other.id));
					if (now.Add(pair) && !touching.Contains(pair))
					{
						Touch(own.gameObject, other.gameObject);
						Touch(other.gameObject, own.gameObject);
					}
				}
			}
			touching = now;
		}

		static void Touch(GameObject go, GameObject other)
		{
			var collision = new Collision { gameObject = other };
			foreach (Component component in go.components.ToArray())
			{
				if (component is MonoBehaviour behaviour && behaviour.awoken && behaviour.collisionEnter != null && go.activeInHierarchy)
				{
					try
					{
						behaviour.collisionEnter(collision);
					}
					catch (Exception e)
					{
						Host.Report(e);
					}
				}
			}
		}
	}

	// An orthographic view of fixed pixel size, looking along +z from the camera's position.
	public class Camera : Component
	{
		const float pixelWidth = 1280, pixelHeight = 720, orthographicSize = 9;

		public static Camera main
		{
			get
			{
				foreach (Camera camera in Host.All<Camera>())
				{
					if (camera.gameObject.activeInHierarchy)
					{
						return camera;
					}
				}
				return null;
			}
		}

		const float PixelsPerUnit = pixelHeight / (2 * orthographicSize);

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - pixelWidth / 2f) / PixelsPerUnit, eye.y + (position.y - pixelHeight / 2f) / PixelsPerUnit, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3((position.x - eye.x) * PixelsPerUnit + pixelWidth / 2f, (position.y - eye.y) * PixelsPerUnit + pixelHeight / 2f, position.z - eye.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0)) };
		}
	}
}
