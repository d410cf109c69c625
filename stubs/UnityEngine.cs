// Stand-in for the Unity engine's scripting API: only the members that src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() => FormattableString.Invariant($"({this.x:0.0}, {this.y:0.0}, {this.z:0.0})");
	}

	public struct Quaternion {
		const float Rad = MathF.PI / 180f;
		N.Quaternion q;

		// Turns z, then x, then y degrees, the engine's order, which is System.Numerics' roll, pitch, yaw.
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad) };

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)) };

		public Vector3 eulerAngles {
			get {
				(float x, float y, float z, float w) = (this.q.X, this.q.Y, this.q.Z, this.q.W);
				return new Vector3(
					Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f))),
					Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Degrees(float radians) => (radians / Rad + 360f) % 360f;
	}

	public struct Rect {
		public float x, y, width, height;
	}

	public struct Color {
		public float r, g, b;
		public static Color red => new Color { r = 1 };
		public static Color green => new Color { g = 1 };
		public static Color blue => new Color { b = 1 };
	}

	// Editor drawing, a renderer's work: the stand-in draws nothing.
	public static class Gizmos {
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public enum KeyCode { Space }

	public static class Input {
		// Axes, buttons and keys, by name, that the host holds down for the next frame.
		public static readonly Dictionary<string, float> held = new Dictionary<string, float>();

		public static float GetAxisRaw(string axisName) => held.GetValueOrDefault(axisName);

		public static bool GetButton(string buttonName) => held.ContainsKey(buttonName);

		public static bool GetKeyDown(KeyCode key) => held.ContainsKey(key.ToString());
	}

	public static class Application {
		// What builds each build index's level; the host registers them, as a build's scene list would.
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedLevel;
		internal static int? pending;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) => pending = index;
	}

	public class Object {
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object FindObjectOfType(Type type) => Engine.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() {
			this.transform = this.AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => this.activeSelf = value;
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => this.gameObject.transform;

		public T GetComponent<T>() => this.gameObject.GetComponent<T>();

		/// <summary>
		/// A message that no behaviour on the object takes is dropped silently here, whereas Unity
		/// by default logs an error for it.
		/// </summary>
		public void SendMessage(string methodName) => Engine.Send(this.gameObject, methodName);
	}

	// Positions are world positions; a parent only orders its children.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		readonly List<Transform> children = new List<Transform>();

		public Transform GetChild(int index) => this.children[index];

		/// <summary>
		/// The child is not taken out of an earlier parent's list, unlike Unity, where setting a
		/// new parent moves it.
		/// </summary>
		public void SetParent(Transform parent) => parent.children.Add(this);
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName));
	}

	public class Rigidbody : Component {
		public void MovePosition(Vector3 position) => this.transform.position = position;
	}

	// A box of the given size around its object's position.
	public class Collider : Component {
		public bool isTrigger;
		/// <summary>
		/// Size sits on every collider here and the box never turns with its transform; in Unity
		/// only BoxCollider has a size, and its box rotates.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Camera : Component {
		public Rect rect = new Rect { width = 1, height = 1 };
	}

	public class Animator : Component {
		readonly Dictionary<int, bool> parameters = new Dictionary<int, bool>();

		/// <summary>
		/// The hash here comes from string.GetHashCode, which .NET may vary between runs, unlike
		/// Unity's ids, which stay the same.
		/// </summary>
		public static int StringToHash(string name) => name.GetHashCode();

		public void SetBool(int id, bool value) => this.parameters[id] = value;

		// A trigger stays set: there is no state machine here to use it up.
		public void SetTrigger(int id) => this.parameters[id] = true;

		public bool GetBool(string name) => this.parameters.GetValueOrDefault(StringToHash(name));
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}
}
