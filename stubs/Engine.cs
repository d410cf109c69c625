// Stand-in for the engine's player loop: fixed frames, messages by name, coroutines, box overlaps and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float due;
		}

		static float Now => frame * step;

		public static void Frame() {
			frame++;
			Time.deltaTime = step;
			List<MonoBehaviour> live = Live<MonoBehaviour>();
			// Awake reaches a behaviour only on the first frame after it is added, just before its
			// Start, whereas Unity calls Awake as soon as an active object gets the component.
			foreach (MonoBehaviour b in live.Where(b => !b.started))
				Call(b, "Awake");
			foreach (MonoBehaviour b in live.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			Each(live, "FixedUpdate");
			Physics();
			Each(live, "Update");
			foreach (Routine r in routines.ToList()) {
				if (!r.owner.gameObject.activeSelf)
					routines.Remove(r);
				else if (r.frame < frame && Now >= r.due - 1e-4f && !Advance(r))
					routines.Remove(r);
			}
			Input.held.Clear();
			if (Application.pending is int level) {
				Application.pending = null;
				Load(level);
			}
		}

		internal static List<T> Live<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

		static void Each(List<MonoBehaviour> live, string message) {
			foreach (MonoBehaviour b in live)
				if (b.gameObject.activeSelf)
					Call(b, message);
		}

		// Messages are found by name, private ones too.
		internal static object Call(MonoBehaviour b, string name, params object[] args) =>
			b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

		internal static void Send(GameObject o, string message, params object[] args) {
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>())
				Call(b, message, args);
		}

		// Runs at once up to the first yield; null resumes next frame, WaitForSeconds once they have passed.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r))
				routines.Add(r);
		}

		static bool Advance(Routine r) {
			if (!r.body.MoveNext())
				return false;
			r.frame = frame;
			r.due = Now + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}

		// Two boxes that begin to overlap send OnTriggerEnter to both when either is a trigger, else
		// OnCollisionEnter; OnTriggerExit when they part. No gravity, no blocking.
		static void Physics() {
			List<Collider> all = Live<Collider>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					bool over = Overlap(a.transform.position, b.transform.position, a.size, b.size);
					if (over == touching.Contains((a, b)))
						continue;
					if (over)
						touching.Add((a, b));
					else
						touching.Remove((a, b));
					if (a.isTrigger || b.isTrigger) {
						Send(a.gameObject, over ? "OnTriggerEnter" : "OnTriggerExit", b);
						Send(b.gameObject, over ? "OnTriggerEnter" : "OnTriggerExit", a);
					}
					else if (over) {
						Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
		}

		/// <summary>
		/// Boxes are compared axis-aligned, so a rotated collider overlaps here as if unturned,
		/// unlike Unity's oriented box tests.
		/// </summary>
		static bool Overlap(Vector3 p, Vector3 q, Vector3 s, Vector3 t) =>
			Math.Abs(p.x - q.x) * 2 < s.x + t.x && Math.Abs(p.y - q.y) * 2 < s.y + t.y && Math.Abs(p.z - q.z) * 2 < s.z + t.z;

		// The level's objects and their coroutines go; static fields outlast them.
		static void Load(int level) {
			if (!Application.levels.TryGetValue(level, out Action build)) {
				Debug.Log("Level " + level + " is not in the build");
				return;
			}
			foreach (GameObject o in objects) {
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			touching.Clear();
			Application.loadedLevel = level;
			build();
		}
	}
}
