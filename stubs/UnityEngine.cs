// Stand-in for the Unity engine, which is not rebuilt here: only the members the game's scripts
// call, a scene of named GameObjects, and a player loop that the host steps a frame at a time.
// There is no rendering and no physics: the host sends the physics messages (OnTriggerEnter,
// OnCollisionStay...) and OnApplicationPause through GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool la = a, lb = b;
			return (!la || !lb) ? la == lb : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o)
		{
			if (!o) return;
			// Destruction takes effect at once here: the object leaves the scene and tests false
			// straight away. Unity waits until after the current frame's update loop.
			o.destroyed = true;
			if (o is GameObject g)
			{
				foreach (Component c in g.components) c.destroyed = true;
				PlayerLoop.scene.Remove(g);
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return PlayerLoop.scene.SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static void DontDestroyOnLoad(Object o)
		{
			if (o is GameObject g) g.keep = true;
			else if (o is Component c) c.gameObject.keep = true;
		}

		/// <summary>Copies the original's GameObject and components as "name(Clone)" into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject go = new GameObject(src.name + "(Clone)") { layer = src.layer, tag = src.tag };
			foreach (Component c in src.components.Where(c => !(c is Transform)))
			{
				Component k = c.Copy();
				k.gameObject = go;
				// Awake waits for the loop's next Awake pass, whereas Unity calls Awake inside
				// Instantiate. MemberwiseClone leaves reference fields shared between copy and
				// original, where Unity copies serialized arrays and lists.
				if (k is MonoBehaviour m) m.awoken = m.started = false;
				go.components.Add(k);
			}
			go.transform.position = position;
			go.transform.rotation = rotation;
			return original is GameObject ? go : (Object)go.GetComponent(original.GetType());
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.scene.Add(this);
		}

		/// <summary>
		/// Matches whole names only and returns the earliest made; Unity also accepts a path with
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) { return PlayerLoop.scene.FirstOrDefault(g => g.name == name); }

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake runs only at the loop's next Awake pass, in the next Frame or right after the
			// builder in Load, whereas Unity calls it inside AddComponent.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		/// <summary>Calls the named method on every script of this object; an IEnumerator result runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script has is silently dropped here; Unity by default logs an
			// error when there is no receiver.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				if (m && PlayerLoop.Call(m, methodName, value) is IEnumerator e) m.StartCoroutine(e);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal Component Copy() { return (Component)MemberwiseClone(); }

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Light light { get { return gameObject.light; } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { PlayerLoop.Begin(this, routine); return new Coroutine(); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { StartCoroutine(Repeat(methodName, time, repeatRate)); }

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				PlayerLoop.Call(this, methodName, null);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	/// <summary>
	/// The host's side of the stand-in: it builds each level's objects in LevelBuilder, steps frames,
	/// and reads what the scripts asked of the engine. Not part of Unity's API.
	/// </summary>
	public static class PlayerLoop
	{
		internal static List<GameObject> scene = new List<GameObject>();
		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public double until; public int frame; }
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<int, Action>> later = new List<KeyValuePair<int, Action>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int pendingLevel = -1;
		internal static string pendingName;
		internal static double now;
		public static int frameCount;
		/// <summary>Called with the level's index and name after the old level's objects are gone.</summary>
		public static Action<int, string> LevelBuilder;
		/// <summary>Exceptions thrown by the scripts' messages; the loop logs them and goes on, as Unity does.</summary>
		public static List<string> errors = new List<string>();

		public static void Reset()
		{
			foreach (GameObject g in scene.ToList()) Object.Destroy(g);
			routines.Clear(); later.Clear(); errors.Clear();
			pendingLevel = -1; frameCount = 0; now = 0;
			Time.timeScale = 1; Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.Clear(); Input.deviceOrientation = DeviceOrientation.Unknown;
			Screen.width = 480; Screen.height = 320; Screen.sleepTimeout = 0; Screen.orientation = ScreenOrientation.Unknown;
			Application.Reset(); RenderSettings.skybox = null; AudioListener.volume = 1;
			iPhoneKeyboard.autorotateToPortrait = iPhoneKeyboard.autorotateToPortraitUpsideDown = iPhoneKeyboard.autorotateToLandscapeRight = iPhoneKeyboard.autorotateToLandscapeLeft = true;
		}

		/// <summary>An object outside the scene, to be copied with Instantiate.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			scene.Remove(g);
			return g;
		}

		/// <summary>Runs the action at the end of a frame that many frames from now.</summary>
		public static void Later(int frames, Action action) { later.Add(new KeyValuePair<int, Action>(frameCount + frames, action)); }

		/// <summary>Steps frames of dt seconds until that much time has passed.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (int i = 0; i < (int)Math.Round(seconds / dt); i++) Frame(dt);
		}

		public static void Frame(float dt)
		{
			if (pendingLevel >= 0) Load();
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			GUI.drawn.Clear();
			Awake();
			foreach (MonoBehaviour m in Live().Where(m => m.enabled && !m.started).ToList())
			{
				// An earlier Start may have destroyed it.
				if (!m) continue;
				m.started = true;
				if (Call(m, "Start", null) is IEnumerator e) m.StartCoroutine(e);
			}
			Each("Update");
			foreach (Routine r in routines.ToList())
				if (r.frame < frameCount && r.until <= now + 1e-6) Step(r);
			Each("LateUpdate");
			GUI.Begin();
			Each("OnGUI");
			GUI.End();
			foreach (KeyValuePair<int, Action> a in later.Where(a => a.Key <= frameCount).ToList()) { later.Remove(a); a.Value(); }
			Input.Clear();
			if (pendingLevel >= 0) Load();
		}

		/// <summary>The scripts of the scene; callers copy it before calling any message.</summary>
		static IEnumerable<MonoBehaviour> Live() { return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()); }

		static void Awake()
		{
			foreach (MonoBehaviour m in Live().Where(m => !m.awoken).ToList()) { m.awoken = true; Call(m, "Awake", null); }
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour m in Live().ToList())
				if (m && m.enabled && m.started) Call(m, message, null);
		}

		static void Load()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			List<GameObject> kept = scene.Where(g => g.keep).ToList();
			foreach (GameObject g in scene.Where(g => !g.keep).ToList()) Object.Destroy(g);
			routines.RemoveAll(r => !r.owner || !r.owner.gameObject);
			Application.loadedLevel = level;
			Application.loadedLevelName = pendingName ?? level.ToString();
			LevelBuilder?.Invoke(level, Application.loadedLevelName);
			Awake();
			foreach (GameObject g in kept) if (g) g.SendMessage("OnLevelWasLoaded", level);
		}

		internal static object Call(MonoBehaviour m, string message, object value)
		{
			string key = m.GetType().FullName + "." + message;
			if (!methods.TryGetValue(key, out MethodInfo mi))
				methods[key] = mi = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (mi == null) return null;
			try { return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Fail(key, e.InnerException); return null; }
		}

		static void Fail(string where, Exception e)
		{
			errors.Add(where + ": " + e.Message);
			Console.Error.WriteLine(where + ": " + e);
		}

		internal static void Begin(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.owner || !r.owner.gameObject) { routines.Remove(r); return; }
			while (true)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Fail(r.owner.GetType().Name + " coroutine", e); routines.Remove(r); return; }
				if (!moved)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { routines.Remove(r); return; }
					continue;
				}
				if (top.Current is IEnumerator inner) { r.stack.Push(inner); continue; }
				r.until = top.Current is WaitForSeconds w ? now + w.seconds : 0;
				r.frame = frameCount;
				return;
			}
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>A rotation kept as its Euler angles in degrees (Unity's order: z, then x, then y).</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return q.Rotate(v, 1); }

		internal Vector3 Rotate(Vector3 v, float sign)
		{
			float[] a = { eulerAngles.z, eulerAngles.x, eulerAngles.y };
			for (int i = 0; i < 3; i++)
			{
				int axis = sign > 0 ? i : 2 - i;
				double r = sign * a[axis] * Math.PI / 180;
				float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
				if (axis == 0) v = new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
				else if (axis == 1) v = new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
				else v = new Vector3(v.x * c + v.z * s, v.y, -v.x * s + v.z * c);
			}
			return v;
		}
	}

	public struct Matrix4x4
	{
		Vector3 t, s;
		public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); } }
		/// <summary>Translation and scale; the stand-in's GUI has no rotation.</summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { t = pos, s = s }; }
		internal Vector2 Inverse(Vector2 p) { return new Vector2((p.x - t.x) / s.x, (p.y - t.y) / s.y); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		/// <summary>
		/// Every name but "Ignore Raycast" gives -1 here, while Unity also knows its other built-in
		/// layers, such as "Default" (0), and the project's own.
		/// </summary>
		public static int NameToLayer(string name) { return name == "Ignore Raycast" ? 2 : -1; }
	}

	public static class Mathf
	{
		public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float LerpAngle(float a, float b, float t)
		{
			float d = Repeat(b - a, 360);
			return a + (d > 180 ? d - 360 : d) * Clamp01(t);
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localPosition;
		public Quaternion rotation;
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation.eulerAngles = value; } }
		public Vector3 InverseTransformDirection(Vector3 v) { return rotation.Rotate(v, -1); }
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler(Mathf.Repeat((float)(pitch * 180 / Math.PI), 360), Mathf.Repeat((float)(yaw * 180 / Math.PI), 360), 0);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Flare : Object { }
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = { new Material() };
		/// <summary>
		/// Returns the shared first material; Unity's material property makes and returns a copy
		/// for this renderer on first use.
		/// </summary>
		public Material material { get { return materials[0]; } }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>The first enabled camera on an object tagged "MainCamera".</summary>
		public static Camera main { get { return PlayerLoop.scene.Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c && c.enabled); } }
	}

	public class AudioListener : Behaviour { public static float volume = 1; }
	public class Light : Behaviour { public Flare flare; }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collider : Component { }
	public class TextMesh : Component { public string text = ""; }

	public struct ContactPoint { public Vector3 point; }
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement { public string text = ""; }
	public class GUITexture : GUIElement
	{
		/// <summary>Where the texture sits on the screen, in pixels from the bottom left; the host sets it.</summary>
		public Rect screenRect;
		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
	}

	public class GUIStyle { public static GUIStyle none = new GUIStyle(); }

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		/// <summary>What the last frame's OnGUI calls drew, for the host to read.</summary>
		public static List<string> drawn = new List<string>();
		static Vector2 offset;
		static bool used;
		/// <summary>The button a touch began on, as Unity's hot control; it alone can be pressed.</summary>
		static object hot;

		internal static void Begin() { color = Color.white; matrix = Matrix4x4.identity; offset = new Vector2(); used = false; }
		internal static void End() { if (Input.touches.Any(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)) hot = null; }

		public static Rect Window(int id, Rect rect, WindowFunction func, string text, GUIStyle style)
		{
			drawn.Add("window " + id);
			Vector2 outer = offset;
			offset = new Vector2(rect.x, rect.y);
			try { func(id); } finally { offset = outer; }
			return rect;
		}

		/// <summary>
		/// True once a frame, for a touch ending inside the rect that began inside it while it was
		/// drawn (the tap is then used up).
		/// </summary>
		public static bool Button(Rect rect, string text, GUIStyle style)
		{
			if (text != "") drawn.Add("button " + text);
			object id = (rect.x + offset.x, rect.y + offset.y, rect.width, rect.height, matrix);
			// Only touches can press a button here; Unity's GUI also takes the mouse.
			foreach (Touch t in Input.touches)
			{
				Vector2 p = matrix.Inverse(new Vector2(t.position.x, Screen.height - t.position.y));
				if (!rect.Contains(new Vector2(p.x - offset.x, p.y - offset.y))) continue;
				if (t.phase == TouchPhase.Began) hot = id;
				else if (!used && t.phase == TouchPhase.Ended && id.Equals(hot)) return used = true;
			}
			return false;
		}
		public static bool Button(Rect rect, string text) { return Button(rect, text, GUIStyle.none); }

		public static void DrawTexture(Rect rect, Texture image) { drawn.Add("texture " + (image ? image.name : "none")); }
		public static void Label(Rect rect, string text) { drawn.Add("label " + text); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape, Home, LeftShift }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	/// <summary>Fed by the host for one frame at a time; the device orientation stays until changed.</summary>
	public static class Input
	{
		static List<Touch> list = new List<Touch>();
		static HashSet<string> keys = new HashSet<string>();
		public static DeviceOrientation deviceOrientation { get; set; }
		public static Touch[] touches { get { return list.ToArray(); } }
		public static int touchCount { get { return list.Count; } }
		public static Touch GetTouch(int index) { return list[index]; }
		/// <summary>
		/// Keys count for one frame only, because Clear empties them after every frame; Unity's
		/// GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }

		/// <summary>Host: a touch at a screen point (pixels from the bottom left) in the next frame.</summary>
		public static void AddTouch(float x, float y, TouchPhase phase = TouchPhase.Ended) { list.Add(new Touch { position = new Vector2(x, y), phase = phase }); }
		/// <summary>Host: keys held and pressed down in the next frame, named as GetKeyDown names them ("c", "leftshift").</summary>
		public static void Press(params string[] names) { keys.UnionWith(names.Select(n => n.ToLowerInvariant())); }
		internal static void Clear() { list.Clear(); keys.Clear(); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time { get { return (float)PlayerLoop.now; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are lost when the process ends; Unity saves them between
		/// runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		public static int width = 480, height = 320;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>Set by the host for the device it plays.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		/// <summary>What the scripts asked of the device, for the host to read.</summary>
		public static List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		internal static void Reset()
		{
			loadedLevel = 0; loadedLevelName = null; platform = RuntimePlatform.LinuxPlayer;
			targetFrameRate = -1; openedURLs.Clear(); quitRequested = false; Handheld.moviesPlayed.Clear();
		}

		/// <summary>The level loads at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(int index) { PlayerLoop.pendingLevel = index; PlayerLoop.pendingName = null; }
		/// <summary>Scene names start with their build index: "3", "4_Track1_C1".</summary>
		public static void LoadLevelAsync(string name)
		{
			// The index comes from the name's leading digits, and the load happens at the end of
			// the frame like LoadLevel. Unity looks the name up in the build settings and loads in
			// the background. A name without leading digits throws a FormatException.
			PlayerLoop.pendingLevel = int.Parse(new string(name.TakeWhile(char.IsDigit).ToArray()));
			PlayerLoop.pendingName = name;
		}
		public static void OpenURL(string url) { openedURLs.Add(url); }
		/// <summary>
		/// Only sets a flag for the host; Unity closes the player.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public static class Handheld
	{
		public static List<string> moviesPlayed = new List<string>();
		/// <summary>
		/// Records the path and returns at once; Unity pauses the game until the movie ends.
		/// </summary>
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { moviesPlayed.Add(path); }
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeRight = true, autorotateToLandscapeLeft = true;
	}

	public static class RenderSettings { public static Material skybox; }
	/// <summary>
	/// Does nothing; Unity frees assets that nothing references.
	/// </summary>
	public static class Resources { public static void UnloadUnusedAssets() { } }
	/// <summary>
	/// The message is dropped; Unity writes it to the log.
	/// </summary>
	public static class Debug { public static void Log(object message) { } }
}
