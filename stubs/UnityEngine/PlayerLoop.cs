// Stand-in for the Unity engine's player loop, driven frame by frame by the host (example/):
// Awake, Start, trigger enters, Update, due invokes, LateUpdate, then Destroy and scene loads at
// the end of the frame. One frame is 1/60 s; Time.timeScale scales the time that Invoke waits for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float frameTime = 1f / 60;

		/// <summary>
		/// Every object of the loaded scene, in the order it was built.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> toDestroy = new List<Object> ();
		static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static double clock;

		public static void Frame ()
		{
			Wake ();
			foreach (MonoBehaviour b in Behaviours ())
				if (Running (b) && !b.started) {
					b.started = true;
					Call (b, "Start");
				}
			Triggers ();
			foreach (MonoBehaviour b in Behaviours ())
				if (Running (b) && b.started)
					Call (b, "Update");
			clock += frameTime * Time.timeScale;
			foreach (var due in invokes.Where (i => i.due <= clock + 1e-6).OrderBy (i => i.due).ToList ()) {
				invokes.Remove (due);
				if (!due.target.destroyed)
					Call (due.target, due.method);
			}
			foreach (MonoBehaviour b in Behaviours ())
				if (Running (b) && b.started)
					Call (b, "LateUpdate");
			Input.down.Clear ();
			foreach (Object o in toDestroy) {
				o.destroyed = true;
				if (o is Component c)
					c.gameObject.components.Remove (c);
				else
					objects.Remove ((GameObject)o);
			}
			toDestroy.Clear ();
			if (SceneManager.pending is int index)
				Load (index);
		}

		internal static void Invoke (MonoBehaviour target, string method, float time)
		{
			invokes.Add ((target, method, clock + time));
		}

		/// <summary>
		/// The old scene's objects and their pending invokes go; then the new one is built and woken.
		/// </summary>
		static void Load (int index)
		{
			SceneManager.pending = null;
			objects.Clear ();
			invokes.Clear ();
			touching.Clear ();
			SceneManager.active = index;
			SceneManager.buildSettings [index].build ();
			Wake ();
		}

		/// <summary>
		/// Awake, once, for each behaviour whose object is active.
		/// </summary>
		static void Wake ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Call (b, "Awake");
				}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static bool Running (MonoBehaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Each pair of active colliders that starts to overlap calls OnTriggerEnter on both objects.
		/// </summary>
		static void Triggers ()
		{
			List<Collider> colliders = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).ToList ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					Vector3 d = a.transform.position - b.transform.position;
					if (Math.Abs (d.x) < (a.size.x + b.size.x) / 2 && Math.Abs (d.y) < (a.size.y + b.size.y) / 2 && Math.Abs (d.z) < (a.size.z + b.size.z) / 2) {
						now.Add ((a, b));
						if (!touching.Contains ((a, b))) {
							TriggerEnter (a, b);
							TriggerEnter (b, a);
						}
					}
				}
			touching = now;
		}

		static void TriggerEnter (Collider self, Collider other)
		{
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				if (!b.destroyed)
					Call (b, "OnTriggerEnter", other);
		}

		static void Call (MonoBehaviour target, string name, params object[] args)
		{
			var key = (target.GetType (), name);
			if (!methods.TryGetValue (key, out MethodInfo method))
				methods [key] = method = key.Item1.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
