// Stand-in for the Unity engine, which can't be had here: not the engine, only the members that src/ and the
// other stand-ins call, written from those calls. Host plays the engine's own part: a frame loop in fixed steps
// of 0.02 s of game time. Nothing is drawn and no sound is heard.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0f); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	/// <summary>
	/// Prints only x and y, to two decimal places; Unity's Vector3 also prints z.
	/// </summary>
	public override string ToString () { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
}

public struct Quaternion {
	public static Quaternion identity { get { return new Quaternion(); } }
}

public class Object {
	public virtual string name { get; set; }
	internal bool destroyed;
	internal virtual bool gone { get { return destroyed; } }

	// A destroyed object counts as null, as in the engine.
	static bool IsNull (Object o) { return ReferenceEquals(o, null) || o.gone; }
	public static implicit operator bool (Object o) { return !IsNull(o); }
	public static bool operator == (Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
	public static bool operator != (Object a, Object b) { return !(a == b); }
	public override bool Equals (object o) { return base.Equals(o); }
	public override int GetHashCode () { return base.GetHashCode(); }

	/// <summary>
	/// Only a GameObject is queued for destruction; a component passed in is ignored, whereas Unity
	/// would remove that component.
	/// </summary>
	public static void Destroy (Object o) {
		if (o is GameObject g) Host.doomed.Add(g);
	}
	public static void DontDestroyOnLoad (Object o) {
		((o as GameObject) ?? ((Component)o).gameObject).kept = true;
	}
	/// <summary>
	/// The original must be a GameObject or the cast throws; Unity also accepts a component and
	/// returns the copied component.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject copy = ((GameObject)original).Copy(null);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		Host.Wake(copy);
		return copy;
	}
	public static T[] FindObjectsOfType<T> () where T : Component {
		return Host.objects.SelectMany(g => g.GetComponents<T>()).ToArray();
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform { get; private set; }
	internal List<Component> components = new List<Component>();
	internal bool kept;

	public GameObject (string name) {
		this.name = name;
		transform = new Transform();
		transform.gameObject = this;
		Host.objects.Add(this);
	}
	public static GameObject Find (string name) { return Host.objects.Find(g => g.name == name); }

	public T AddComponent<T> () where T : Component, new() {
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		if (c is MonoBehaviour b && !Host.building && Host.objects.Contains(this)) Host.Wake(b);
		return c;
	}
	public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
	public T[] GetComponents<T> () where T : Component { return components.OfType<T>().ToArray(); }
	public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }

	// Copies this object with its children and components into the scene; the copy is not yet awake.
	internal GameObject Copy (Transform parent) {
		GameObject g = new GameObject(parent is null ? name + "(Clone)" : name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.localPosition = transform.localPosition;
		g.transform.localScale = transform.localScale;
		foreach (Component c in components) {
			Component k = c.Copy();
			k.gameObject = g;
			if (k is MonoBehaviour b) b.awoken = b.started = false;
			g.components.Add(k);
		}
		foreach (Transform child in transform.children) child.gameObject.Copy(g.transform);
		return g;
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	internal override bool gone { get { return gameObject.gone; } }
	public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	public T[] GetComponents<T> () where T : Component { return gameObject.GetComponents<T>(); }
	public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
	public Collider2D collider2D { get { return gameObject.collider2D; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public AudioSource audio { get { return gameObject.audio; } }
	public GUIText guiText { get { return gameObject.guiText; } }
	internal Component Copy () { return (Component)MemberwiseClone(); }
}

public class Transform : Component {
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1f, 1f, 1f);
	public Quaternion rotation;

	// Children keep their place beside their parent, so they move with it.
	public Vector3 position {
		// Parent rotation and scale play no part here, unlike Unity, where a child's world
		// position turns and scales with its parent.
		get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
		set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
	}
	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 p = position;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			position = p;
		}
	}
	public Transform Find (string name) { return children.Find(c => c.name == name); }
}

public class MonoBehaviour : Component {
	internal bool awoken, started;
	public static void print (object message) { Debug.Log(message); }
	public void StartCoroutine (IEnumerator routine) { Host.Resume(this, routine); }
	public void InvokeRepeating (string methodName, float time, float repeatRate) {
		Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.time + time, rate = repeatRate });
	}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

public class Sprite : Object {
	public Sprite (string name) { this.name = name; }
}

public class Renderer : Component {
	public bool enabled = true;
}

public class SpriteRenderer : Renderer {
	public Sprite sprite;
}

public class AudioSource : Component {
	float level = 1f;
	public float volume { get { return level; } set { level = System.Math.Clamp(value, 0f, 1f); } }
	public bool isPlaying { get; private set; }
	/// <summary>
	/// There is no clip, and isPlaying stays true from then on; in Unity it turns false when the
	/// sound ends.
	/// </summary>
	public void Play () { isPlaying = true; }
}

public class Animator : Component {
	HashSet<string> triggers = new HashSet<string>();
	public void SetTrigger (string name) { triggers.Add(name); }
	/// <summary>
	/// Answers whether SetTrigger was ever called with that name, and nothing clears it. In Unity a
	/// transition consumes a trigger, and GetBool reads a separate bool parameter.
	/// </summary>
	public bool GetBool (string name) { return triggers.Contains(name); }
}

public class GUIText : Component {
	public string text;
}

public class Camera : Component {
	public float orthographicSize = 5f;
	/// <summary>
	/// The first camera in the scene, not the one tagged MainCamera as in Unity.
	/// </summary>
	public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(); } }
	public Vector3 ScreenToWorldPoint (Vector3 p) {
		float high = orthographicSize, wide = high * Screen.width / Screen.height;
		Vector3 c = transform.position;
		// Always orthographic, and the point's z is ignored; Unity moves the result along the view
		// by that z.
		return new Vector3(c.x + (2f * p.x / Screen.width - 1f) * wide, c.y + (2f * p.y / Screen.height - 1f) * high, c.z);
	}
}

// A box of the size the scene sets, centred on its object.
public class Collider2D : Component {
	public bool enabled = true;
	public bool isTrigger;
	public Vector2 size = new Vector2(1f, 1f);
	internal bool Overlaps (Vector3 p, Vector2 s) {
		Vector3 c = transform.position;
		return System.Math.Abs(p.x - c.x) <= (size.x + s.x) / 2f && System.Math.Abs(p.y - c.y) <= (size.y + s.y) / 2f;
	}
}

public class Collision2D {
	public GameObject gameObject;
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float gravityScale = 1f;
	public float angularVelocity;
	public bool fixedAngle;
	internal Vector2 force;
	public void AddForce (Vector2 f) { force = new Vector2(force.x + f.x, force.y + f.y); }
}

public static class Physics2D {
	internal static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
	public static Collider2D OverlapPoint (Vector2 point) {
		return Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled && c.Overlaps(point, new Vector2()));
	}
	public static void IgnoreCollision (Collider2D a, Collider2D b) { ignored.Add((a, b)); ignored.Add((b, a)); }
}

public static class Random {
	static System.Random random = new System.Random();
	public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	public static int Range (int min, int max) { return random.Next(min, max); }
}

public static class Input {
	internal static bool down;
	public static Vector3 mousePosition { get; internal set; }
	public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
}

public static class Screen {
	public static int width = 640, height = 960;
}

public static class Application {
	/// <summary>
	/// Always level 0. LoadLevel ignores its argument and rebuilds Host's one level at the end of
	/// the step, whereas Unity loads the level with that index.
	/// </summary>
	public static int loadedLevel { get { return 0; } }
	public static void LoadLevel (int level) { Host.loadPending = true; }
}

// Kept in a small file in the working folder, so a value outlasts a restart of the program.
public static class PlayerPrefs {
	const string file = "PlayerPrefs.txt";
	static Dictionary<string, int> values;
	static Dictionary<string, int> Values () {
		if (values == null) {
			values = new Dictionary<string, int>();
			if (File.Exists(file)) foreach (string line in File.ReadAllLines(file)) values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
		}
		return values;
	}
	public static int GetInt (string key, int defaultValue = 0) { return Values().TryGetValue(key, out int v) ? v : defaultValue; }
	/// <summary>
	/// Every SetInt rewrites the file at once; Unity's PlayerPrefs reach disk on Save or when the
	/// application quits.
	/// </summary>
	public static void SetInt (string key, int value) { Values()[key] = value; Save(); }
	public static void DeleteAll () { Values().Clear(); Save(); }
	static void Save () { File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value)); }
}

public static class Debug {
	public static void Log (object message) { Host.Output(message == null ? "Null" : message.ToString()); }
}

/// <summary>
/// The engine's own part: loads the level that a builder makes, and runs the frame loop. Each step: Start for
/// behaviours not yet started, FixedUpdate, physics, a pending tap, Update, due repeats and coroutines, removal of
/// destroyed objects, then a level load that was asked for.
/// </summary>
public static class Host {
	public const float step = 0.02f;
	public static System.Action<string> Output = System.Console.WriteLine;
	public static double time;
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<GameObject> doomed = new List<GameObject>();
	internal static List<Timer> timers = new List<Timer>();
	internal static bool building, loadPending;
	static System.Action level;
	static Vector3? tap;
	static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
	static Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

	internal class Timer {
		public MonoBehaviour owner;
		public double due;
		public IEnumerator routine;
		public string method;
		public float rate;
	}

	/// <summary>Registers the level's builder and loads the level.</summary>
	public static void Load (System.Action builder) {
		level = builder;
		LoadLevel();
	}

	/// <summary>Takes an object the builder made out of the scene, to serve as a template (a prefab).</summary>
	public static GameObject Prefab (GameObject g) {
		objects.Remove(g);
		foreach (Transform child in g.transform.children) Prefab(child.gameObject);
		return g;
	}

	/// <summary>A tap at screen pixel x, y (origin at the bottom left), taken in one step.</summary>
	public static void Tap (float x, float y) {
		tap = new Vector3(x, y, 0f);
		Step();
	}

	public static void Run (double seconds) {
		for (long n = (long)System.Math.Round(seconds / step); n > 0; n--) Step();
	}

	static void LoadLevel () {
		loadPending = false;
		foreach (GameObject g in objects.ToArray()) if (!Kept(g)) Remove(g);
		building = true;
		level();
		building = false;
		foreach (GameObject g in objects.ToArray()) Wake(g);
		Sweep();
	}

	static bool Kept (GameObject g) {
		for (Transform t = g.transform; !(t is null); t = t.parent) if (t.gameObject.kept) return true;
		return false;
	}

	static void Step () {
		time += step;
		foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) if (!b.started) { b.started = true; Send(b, "Start"); }
		foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) if (b.started) Send(b, "FixedUpdate");
		Physics();
		if (tap != null) {
			Input.down = true;
			Input.mousePosition = tap.Value;
			tap = null;
			Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			if (hit) Message(hit.gameObject, "OnMouseDown", null);
		}
		foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) if (b.started) Send(b, "Update");
		Input.down = false;
		foreach (Timer t in timers.ToArray()) {
			if (t.due > time + step / 2 || t.owner.gone) continue;
			if (t.routine == null) {
				t.due += t.rate;
				Send(t.owner, t.method);
			} else {
				timers.Remove(t);
				Resume(t.owner, t.routine);
			}
		}
		Sweep();
		if (loadPending) LoadLevel();
	}

	// Gravity and forces on mass 1, then OnCollisionEnter2D for each pair of solid colliders that begins to overlap.
	static void Physics () {
		// Positions only move: overlapping solid bodies are never pushed apart, and no
		// OnCollisionExit2D is sent, whereas Unity's solver separates them and sends that message.
		foreach (Rigidbody2D r in Object.FindObjectsOfType<Rigidbody2D>()) {
			r.velocity = new Vector2(r.velocity.x + r.force.x * step, r.velocity.y + (r.force.y - 9.81f * r.gravityScale) * step);
			r.force = new Vector2();
			r.transform.position = r.transform.position + new Vector3(r.velocity.x * step, r.velocity.y * step, 0f);
		}
		Collider2D[] solid = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && !c.isTrigger).ToArray();
		HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
		for (int i = 0; i < solid.Length; i++) {
			for (int j = i + 1; j < solid.Length; j++) {
				Collider2D a = solid[i], b = solid[j];
				if ((a.rigidbody2D == null && b.rigidbody2D == null) || Physics2D.ignored.Contains((a, b)) || !a.Overlaps(b.transform.position, b.size)) continue;
				now.Add((a, b));
				if (touching.Contains((a, b))) continue;
				Message(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
				Message(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
			}
		}
		touching = now;
	}

	internal static void Wake (GameObject g) {
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) Wake(b);
		foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
	}

	internal static void Wake (MonoBehaviour b) {
		if (b.awoken) return;
		b.awoken = true;
		Send(b, "Awake");
		Send(b, "OnEnable");
	}

	// Runs a coroutine to its next yield and sets when it goes on.
	internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
		try {
			if (!routine.MoveNext()) return;
		} catch (System.Exception e) {
			Output(e.ToString());
			return;
		}
		WaitForSeconds wait = routine.Current as WaitForSeconds;
		timers.Add(new Timer { owner = owner, routine = routine, due = time + (wait == null ? 0f : wait.seconds) });
	}

	static void Sweep () {
		foreach (GameObject g in doomed.ToArray()) Remove(g);
		doomed.Clear();
		timers.RemoveAll(t => t.owner.gone);
	}

	static void Remove (GameObject g) {
		if (g.destroyed) return;
		foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) Send(b, "OnDisable");
		g.destroyed = true;
		objects.Remove(g);
		g.transform.parent?.children.Remove(g.transform);
	}

	static void Message (GameObject g, string name, object argument) {
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) Send(b, name, argument);
	}

	// Messages are found by name, private ones too; a script's exception is logged and the loop goes on.
	static void Send (MonoBehaviour b, string name, object argument = null) {
		if (!messages.TryGetValue((b.GetType(), name), out MethodInfo m)) {
			m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			messages[(b.GetType(), name)] = m;
		}
		if (m == null) return;
		try {
			m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { argument });
		} catch (TargetInvocationException e) {
			Output(e.InnerException.ToString());
		}
	}
}

}
