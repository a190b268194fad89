// A stand-in for the Unity engine's physics: sphere colliders, and rays against them.
namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
	}

	// Centred on its object's position.
	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The nearest non-trigger collider along the ray, leaving out one that holds the origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			Vector3 along = direction.normalized;
			foreach (SphereCollider c in Engine.All<SphereCollider>()) {
				Vector3 toCentre = c.transform.position - origin;
				float ahead = Vector3.Dot(toCentre, along);
				float missSquared = Vector3.Dot(toCentre, toCentre) - ahead * ahead;
				if (c.isTrigger || toCentre.magnitude <= c.radius || ahead < 0 || missSquared > c.radius * c.radius) continue;
				float distance = ahead - (float)System.Math.Sqrt(c.radius * c.radius - missSquared);
				if (distance < nearest) {
					nearest = distance;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}
}
