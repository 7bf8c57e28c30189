// Stand-in for the Unity 4.6 engine (not Unity's code): the scene of GameObjects, components,
// messages by reflection and coroutines, enough for the game's scripts to run frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }

		/// <summary>
		/// Only a GameObject can be cloned here, because the cast throws for a component; Unity's
		/// Instantiate accepts a component too.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = source.Clone();
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only flips the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			// Only Awake runs on adding; Unity also runs OnEnable at once.
			Engine.Call(c, "Awake");
			return c;
		}

		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
			return AddComponent(type);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		/// <summary>
		/// A method that no component has is skipped in silence; Unity's default options log an
		/// error when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}

		// A copy of this object and its components' fields; the prefabs that the game clones have
		// no children.
		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.Name != "started")
							f.SetValue(d, f.GetValue(c));
				copy.Attach(d);
			}
			return copy;
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also takes a path of names split by '/'.
		/// </summary>
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Step())
				Engine.coroutines.Add(c);
			return c;
		}

		public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.owner == this); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;

		// Runs the routine to its next yield; false once it has ended.
		internal bool Step()
		{
			if (!routine.MoveNext())
				return false;
			// Any yield other than WaitForSeconds, a nested coroutine included, waits only one
			// frame; Unity waits for a nested coroutine to finish.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// The parent's scale is left out of the world position; Unity applies the parent's
			// scale to localPosition.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Transform GetChild(int index) { return children[index]; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void LookAt(Vector3 worldPosition)
		{
			if ((worldPosition - position).magnitude > 0)
				rotation = Quaternion.LookRotation(worldPosition - position);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
	}

	/// <summary>
	/// The host's side of the stand-in (not Unity's API): it runs the frames, sets the input, loads
	/// levels through the host's scene loader and keeps what the last frame drew and the log.
	/// </summary>
	public static class Engine
	{
		/// <summary>Builds scene N in the emptied scene; the host sets it.</summary>
		public static Action<int> sceneLoader;
		/// <summary>The scene names of the build, by number, for LoadLevel by name.</summary>
		public static string[] levelNames = new string[0];
		public static readonly List<string> log = new List<string>();
		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static bool quit;

		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static int pendingLevel = -1;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static IList<GameObject> objects { get { return GameObject.scene; } }

		internal static void Call(Component c, string name, object arg = null)
		{
			string key = c.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.Log("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException.Message
					+ " " + (e.InnerException.StackTrace ?? "").Split('\n')[0].Trim());
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return GameObject.scene.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>()
				.Where(b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);
		}

		/// <summary>Clears the scene and the engine's state, as a new run does.</summary>
		public static void Clear()
		{
			GameObject.scene.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			drawn.Clear();
			log.Clear();
			pendingLevel = -1;
			quit = false;
			Time.time = Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = 0;
			Input.Set(Vector3.zero, false);
		}

		/// <summary>Runs one frame of dt seconds with the input set before it.</summary>
		public static void Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			Input.BeginFrame();
			MonoBehaviour[] starting;
			while ((starting = Running().Where(b => !b.started).ToArray()).Length > 0)
				foreach (MonoBehaviour b in starting)
				{
					b.started = true;
					Call(b, "Start");
				}
			// Collisions are checked once a frame, before Update, and FixedUpdate is never called;
			// Unity steps physics on a fixed timestep.
			Physics.Step();
			foreach (MonoBehaviour b in Running().ToArray())
				if (b.enabled && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			// A coroutine that Start or Update started in this frame, and whose first yield is not
			// a wait, is stepped again here in the same frame; Unity resumes it on the next frame.
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (Time.time >= c.resumeAt && coroutines.Contains(c) && !c.Step())
					coroutines.Remove(c);
			}
			foreach (MonoBehaviour b in Running().ToArray())
				Call(b, "LateUpdate");
			drawn.Clear();
			foreach (MonoBehaviour b in Running().ToArray())
			{
				GUI.enabled = true;
				GUI.skin = null;
				Call(b, "OnGUI");
			}
			// Destroyed objects get no OnDestroy here, since only a level load sends it; Unity
			// also sends it when Destroy removes an active object.
			foreach (Object o in destroyQueue)
			{
				o.destroyed = true;
				GameObject g = o as GameObject;
				if (g != null)
				{
					GameObject.scene.Remove(g);
					g.transform.parent = null;
				}
				else if (o is Component)
					((Component)o).gameObject.components.Remove((Component)o);
			}
			destroyQueue.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				foreach (Component c in GameObject.scene.SelectMany(g => g.components).ToArray())
					Call(c, "OnDestroy");
				GameObject.scene.Clear();
				coroutines.Clear();
				pendingLevel = -1;
				Time.timeSinceLevelLoad = 0;
				Application.loadedLevel = level;
				Debug.Log("Level loaded: " + level + (level < levelNames.Length ? " " + levelNames[level] : ""));
				sceneLoader(level);
			}
		}
	}

	/// <summary>What OnGUI drew in the last frame (not Unity's API): a label, button or texture.</summary>
	public class Drawn
	{
		public string kind, text, texture;
		public Rect rect;
		public bool enabled;
		public override string ToString() { return kind + " " + rect + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"") + (texture != null ? " [" + texture + "]" : "") + (enabled ? "" : " (disabled)"); }
	}
}
