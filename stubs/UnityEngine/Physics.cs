// Stand-in for the Unity engine, which is not here: colliders (spheres), rays, triggers, the camera,
// navigation (straight lines), rigid bodies and animation, as plain as the scripts need them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	// A sphere round its object's position.
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static IEnumerable<T> All<T> () { return SceneHost.Active().SelectMany(g => g.GetComponents<T>()); }

		// The nearest collider that the ray meets; one that holds the ray's origin is not met.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in All<Collider>()) {
				Vector3 toCentre = c.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float apart = toCentre.magnitude * toCentre.magnitude - along * along;
				float t = along - (float)Math.Sqrt(Math.Max(0, c.radius * c.radius - apart));
				if (apart <= c.radius * c.radius && t >= 0 && t < hitInfo.distance)
					hitInfo = new RaycastHit { distance = t, point = ray.origin + ray.direction * t, collider = c };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return All<Collider>().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}

		internal static void Step () {
			float dt = Time.deltaTime;
			foreach (NavMeshAgent agent in All<NavMeshAgent>().ToList()) agent.Step(dt);
			foreach (Rigidbody body in All<Rigidbody>().ToList()) body.Step(dt);

			Collider[] colliders = All<Collider>().ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Here any pair with a trigger gets OnTriggerEnter; Unity sends trigger
					// messages only when one of the two objects has a Rigidbody.
					if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
						now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> pair in now.Where(p => !touching.Contains(p)).ToList()) {
				SceneHost.SendAll(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
				SceneHost.SendAll(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
			}
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main { get { return SceneHost.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }

		// From the camera through that point of its view; (0.5, 0.5) is straight ahead.
		public Ray ViewportPointToRay (Vector3 position) {
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Ray(transform.position, transform.rotation * new Vector3((position.x - 0.5f) * 2 * h, (position.y - 0.5f) * 2 * h, 1));
		}
	}

	// Moves its object straight toward the destination, facing where it goes.
	public class NavMeshAgent : Behaviour {
		public float speed;
		Vector3? target;

		public Vector3 destination { get { return target ?? transform.position; } set { target = value; } }
		public float remainingDistance { get { return target.HasValue ? Vector3.Distance(transform.position, target.Value) : 0; } }

		internal void Step (float dt) {
			if (!enabled || !target.HasValue || remainingDistance == 0) return;
			transform.rotation = Quaternion.LookRotation(target.Value - transform.position);
			transform.position = Vector3.MoveTowards(transform.position, target.Value, speed * dt);
		}
	}

	// Mass 1; a force is applied over one fixed step of 0.02 s.
	public class Rigidbody : Component {
		/// <summary>
		/// Bodies here only move by their velocity and never collide with colliders, unlike Unity's
		/// physics.
		/// </summary>
		public bool useGravity = true;
		public Vector3 velocity;
		Vector3 spin;

		public void AddForce (Vector3 force) { velocity += force * 0.02f; }
		public void AddForce (float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeTorque (float x, float y, float z) { spin += transform.rotation * new Vector3(x, y, z) * 0.02f; }

		internal void Step (float dt) {
			if (useGravity) velocity.y -= 9.81f * dt;
			transform.position += velocity * dt;
			transform.rotation = Quaternion.AngleAxis(spin.magnitude * dt * 180 / (float)Math.PI, spin) * transform.rotation;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool (string name, bool value) { values[name] = value; }
		/// <summary>
		/// A trigger stays true here until set otherwise; Unity resets it once a transition uses
		/// it.
		/// </summary>
		public void SetTrigger (string name) { values[name] = true; }
		public bool GetBool (string name) { bool v; return values.TryGetValue(name, out v) && v; }
	}

	public class Animation : Behaviour {
		string playing;

		public void Play (string animation) { playing = animation; }
		public void CrossFade (string animation) { playing = animation; }
		public bool IsPlaying (string name) { return playing == name; }
	}
}
