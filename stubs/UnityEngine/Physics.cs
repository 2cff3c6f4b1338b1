// Stand-in for Unity's physics, camera and navigation, kept plain: the ground is a flat plane at the
// height of each object on a layer of the mask, and every collider is a sphere of its radius at its
// object's position.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class SphereCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		/// <summary>
		/// Moves, and stops on the ground when the motion would take it below.
		/// </summary>
		public void Move (Vector3 motion)
		{
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			float ground;
			isGrounded = Physics.Ground (1 << LayerMask.NameToLayer ("Ground"), out ground) && to.y <= ground;
			if (isGrounded)
				to.y = ground;
			transform.position = to;
			velocity = (to - from) / Time.deltaTime;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public struct LayerMask
	{
		/// <summary>
		/// The project's layers by index.
		/// </summary>
		private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" };

		public int value;

		public static implicit operator int (LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask (int value)
		{
			return new LayerMask { value = value };
		}

		public static int NameToLayer (string layerName)
		{
			return System.Array.IndexOf (names, layerName);
		}
	}

	public static class Physics
	{
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static bool Ground (int layerMask, out float height)
		{
			GameObject ground = Engine.objects.FirstOrDefault (g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0);
			height = ground ? ground.transform.position.y : 0f;
			return ground;
		}

		/// <summary>
		/// Hits the ground where the segment crosses its height.
		/// </summary>
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			float ground;
			hitInfo = new RaycastHit ();
			if (!Ground (layerMask, out ground) || (start.y - ground) * (end.y - ground) > 0f || start.y == end.y)
				return false;
			hitInfo.point = Vector3.Lerp (start, end, (start.y - ground) / (start.y - end.y));
			return true;
		}

		private static bool Live (Collider c)
		{
			return c && c.enabled && c.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Sends OnTriggerEnter and OnTriggerExit to both objects when an enabled trigger and an
		/// enabled non-trigger collider start or stop overlapping. A collider that is disabled or
		/// deactivated leaves its pairs without an exit call.
		/// </summary>
		internal static void Triggers ()
		{
			touching.RemoveWhere (p => !Live (p.Item1) || !Live (p.Item2));
			Collider[] colliders = Object.FindObjectsOfType<Collider> ();
			foreach (Collider t in colliders.Where (c => c.isTrigger))
				foreach (Collider n in colliders.Where (c => !c.isTrigger && c.gameObject != t.gameObject)) {
					if (!Live (t) || !Live (n))
						continue;
					bool touch = Vector3.Distance (t.transform.position, n.transform.position) < t.radius + n.radius;
					if (touch == touching.Contains ((t, n)))
						continue;
					string message = touch ? "OnTriggerEnter" : "OnTriggerExit";
					if (touch)
						touching.Add ((t, n));
					else
						touching.Remove ((t, n));
					Engine.Send (t.gameObject, message, n);
					Engine.Send (n.gameObject, message, t);
				}
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float height = 2f;
		private Vector3 destination;

		/// <summary>
		/// The agent walks on the ground, so only the horizontal distance counts.
		/// </summary>
		public float remainingDistance {
			get { return Vector3.Distance (Flat (transform.position), Flat (destination)); }
		}

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}

		private static Vector3 Flat (Vector3 v)
		{
			return new Vector3 (v.x, 0f, v.z);
		}

		internal void Tick ()
		{
			Vector3 position = transform.position;
			Vector3 step = Vector3.MoveTowards (Flat (position), Flat (destination), speed * Time.deltaTime);
			transform.position = new Vector3 (step.x, position.y, step.z);
		}
	}
}
