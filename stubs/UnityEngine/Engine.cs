// A stand-in for the Unity engine's player loop, driven by a host: one call runs one frame, and the lines that
// the frame drew are kept in Engine.drawn.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<string> drawn = new List<string>();
		internal static int buttons, clicked;
		private static int nextClick;
		private static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

		// Empties the world and resets the time, so that a new level starts clean.
		public static void Reset() {
			GameObject.all.Clear();
			overlapping.Clear();
			drawn.Clear();
			Input.released.Clear();
			Input.pending.Clear();
			Input.axes.Clear();
			nextClick = 0;
			Time.time = 0;
		}

		// Clicks the number-th button (from 1) that the next frame draws.
		public static void Click(int number) { nextClick = number; }

		public static IEnumerable<T> All<T>() where T : Component {
			return GameObject.all.ToList().SelectMany(g => g.components.ToList()).OfType<T>();
		}

		public static void RunFrame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.released = Input.pending;
			Input.pending = new HashSet<KeyCode>();
			clicked = nextClick;
			nextClick = 0;
			buttons = 0;

			for (MonoBehaviour b; (b = All<MonoBehaviour>().FirstOrDefault(m => !m.awake)) != null; ) {
				b.awake = true;
				send(b, "Awake");
			}

			List<SphereCollider> colliders = All<SphereCollider>().ToList();
			foreach (SphereCollider trigger in colliders.Where(c => c.isTrigger)) {
				foreach (SphereCollider other in colliders.Where(c => !c.isTrigger)) {
					bool was = overlapping.Contains((trigger, other));
					bool now = (other.transform.position - trigger.transform.position).magnitude < trigger.radius + other.radius;
					if (now) overlapping.Add((trigger, other)); else overlapping.Remove((trigger, other));
					string message = now ? (was ? "OnTriggerStay" : "OnTriggerEnter") : (was ? "OnTriggerExit" : null);
					if (message == null) continue;
					foreach (MonoBehaviour m in trigger.gameObject.components.OfType<MonoBehaviour>().ToList()) send(m, message, other);
				}
			}

			foreach (MonoBehaviour m in All<MonoBehaviour>().ToList()) send(m, "Update");
			drawn = new List<string>();
			foreach (MonoBehaviour m in All<MonoBehaviour>().ToList()) send(m, "OnGUI");
		}

		// Messages are found by name, private ones included.
		private static void send(MonoBehaviour m, string message, params object[] args) {
			m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
		}
	}
}
