// Stand-in for the Unity engine: the part that the host drives. It keeps the scene, builds scenes
// and prefabs, makes copies, and runs frames: Start, FixedUpdate, the physics step, mouse-over,
// Update, coroutines, OnGUI, destroys and level loads, each message found by name on the script.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(new PairComparer());
		static GameObject hovered;
		static int building;
		static bool prefabMode;

		public static int frameCount { get; private set; }
		public static bool quit;
		public static string loadedLevel { get; private set; }
		internal static string pendingLevel;
		// What the GUI drew in the last frame.
		public static List<Drawn> drawn = new List<Drawn>();
		// Exceptions that scripts threw; as in Unity, each is printed and the frame goes on.
		public static readonly List<Exception> errors = new List<Exception>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Builds a prefab (or a font or texture) out of the scene, for Resources.Load to find.
		public static void RegisterResource(string path, Func<Object> build)
		{
			Object made;
			prefabMode = true;
			try { made = build(); }
			finally { prefabMode = false; }
			made.name = path;
			Resources.loaded[path] = made;
		}

		public static List<GameObject> ActiveObjects() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		// Every scene object goes, the scene's builder runs, then the new scripts wake in the order
		// they were made.
		public static void LoadLevel(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) throw new ArgumentException("Level '" + name + "' couldn't be loaded");
			foreach (GameObject g in objects.ToList()) DestroyNow(g);
			scripts.Clear();
			pendingAwake.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			touching.Clear();
			hovered = null;
			building++;
			try { build(); }
			finally { building--; }
			loadedLevel = name;
			AwakePending();
		}

		public static void Frame()
		{
			frameCount++;
			foreach (MonoBehaviour m in scripts.ToList())
				if (Live(m) && m.enabled && !m.startCalled)
				{
					m.startCalled = true;
					Call(m, "Start");
				}
			Broadcast("FixedUpdate");
			PhysicsStep();
			MouseOver();
			Broadcast("Update");
			RunCoroutines();
			GUI.NewFrame();
			Broadcast("OnGUI");
			drawn = GUI.drawing;
			foreach (Object o in toDestroy) DestroyNow(o);
			toDestroy.Clear();
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		// Reaches the enabled, started scripts on active objects, in the order they were made.
		static void Broadcast(string message)
		{
			foreach (MonoBehaviour m in scripts.ToList()) if (Running(m)) Call(m, message);
		}

		static bool Live(MonoBehaviour m) { return !m.destroyed && m.awoken && m.go.activeInHierarchy; }
		static bool Running(MonoBehaviour m) { return Live(m) && m.enabled && m.startCalled; }

		internal static void Created(GameObject g)
		{
			if (prefabMode) return;
			g.inScene = true;
			objects.Add(g);
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null) SerializerDefaults(m);
			Register(c);
			AwakePending();
		}

		// Scripts and sound sources wait for their object to wake.
		static void Register(Component c)
		{
			if (!c.go.inScene || !(c is MonoBehaviour || c is AudioSource)) return;
			if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			pendingAwake.Add(c);
		}

		// As Unity's serializer does: null public strings become "" and null public lists empty.
		static void SerializerDefaults(MonoBehaviour m)
		{
			foreach (FieldInfo f in SerializedFields(m.GetType()))
			{
				if (f.GetValue(m) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(m, "");
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(m, Activator.CreateInstance(f.FieldType));
			}
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && Serializable(f.FieldType)) yield return f;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType) return t.Namespace == "UnityEngine";
			if (t.IsArray) return Serializable(t.GetElementType());
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
		}

		// Awake reaches each waiting script once its object is active, in the order the scripts were
		// made, and a sound source set to play on awake plays then; while a scene or a copy is being
		// built, they wait for the whole of it.
		internal static void AwakePending()
		{
			if (building > 0) return;
			while (true)
			{
				int i = pendingAwake.FindIndex(c => c.destroyed || c.go.activeInHierarchy);
				if (i < 0) return;
				Component c = pendingAwake[i];
				pendingAwake.RemoveAt(i);
				if (c.destroyed) continue;
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null)
				{
					AudioSource source = (AudioSource)c;
					if (source.playOnAwake) source.Play();
					continue;
				}
				m.awoken = true;
				Call(m, "Awake");
			}
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (source == null) throw new ArgumentException("Only game objects can be instantiated here.");
			building++;
			GameObject copy;
			try
			{
				copy = new GameObject(source.name + "(Clone)");
				copy.tag = source.tag;
				copy.layer = source.layer;
				copy.SetActive(source.activeSelf);
				copy.transform.position = position ?? source.transform.position;
				copy.transform.rotation = rotation ?? source.transform.rotation;
				// The prefabs have no children, and their scripts' fields hold plain values.
				foreach (Component c in source.components)
				{
					if (c is Transform) continue;
					Component made = c.CloneFor(copy);
					copy.components.Add(made);
					MonoBehaviour m = made as MonoBehaviour;
					if (m != null)
						foreach (FieldInfo f in SerializedFields(m.GetType())) f.SetValue(m, f.GetValue(c));
					Register(made);
				}
			}
			finally { building--; }
			AwakePending();
			return copy;
		}

		internal static void QueueDestroy(Object o)
		{
			if (o != null) toDestroy.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (o == null) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.go.components.Remove(c);
				if (c is MonoBehaviour) scripts.Remove((MonoBehaviour)c);
				return;
			}
			foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.destroyed = true;
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour) scripts.Remove((MonoBehaviour)c);
			}
			objects.Remove(g);
		}

		static void Call(MonoBehaviour m, string message, params object[] args)
		{
			MethodInfo method = Method(m.GetType(), message, args.Length);
			if (method == null) return;
			try { method.Invoke(m, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			errors.Add(e);
			string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
		}

		// A message is found by name on the script's class or its bases, public or not.
		static MethodInfo Method(Type type, string name, int parameters)
		{
			MethodInfo found;
			if (messages.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && !x.IsAbstract && x.GetParameters().Length == parameters);
			messages[(type, name)] = found;
			return found;
		}

		static void Send(GameObject g, string message, object argument, bool enabledOnly)
		{
			foreach (Component c in g.components.ToList())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.destroyed && m.awoken && (m.enabled || !enabledOnly))
					Call(m, message, argument == null ? new object[0] : new[] { argument });
			}
		}

		// Each step moves the rigidbodies, then every enabled trigger that overlaps another enabled
		// collider tells the scripts of both objects: Enter the first step, Stay later, Exit when apart.
		static void PhysicsStep()
		{
			List<GameObject> active = ActiveObjects();
			foreach (GameObject g in active)
				foreach (Rigidbody body in g.components.OfType<Rigidbody>().ToList()) body.Step(Time.deltaTime);
			List<Collider> colliders = active.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(new PairComparer());
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.go != b.go && (a.isTrigger || b.isTrigger) && a.bounds.Intersects(b.bounds)) now.Add((a, b));
				}
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now)
			{
				if (a.destroyed || b.destroyed) continue;
				string message = before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(a.go, message, b, false);
				Send(b.go, message, a, false);
			}
			foreach ((Collider a, Collider b) in before)
				if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed)
				{
					Send(a.go, "OnTriggerExit", b, false);
					Send(b.go, "OnTriggerExit", a, false);
				}
		}

		// The main camera's ray through the pointer: the first collider it meets gets OnMouseEnter,
		// and the one it leaves OnMouseExit.
		static void MouseOver()
		{
			GameObject now = null;
			Camera camera = Camera.main;
			RaycastHit hit;
			if (camera != null)
			{
				Ray ray = camera.ScreenPointToRay(Input.mousePosition);
				if (Cast(ray.origin, ray.direction, float.PositiveInfinity, ~(1 << 2), true, out hit)) now = hit.collider.go;
			}
			if (ReferenceEquals(now, hovered)) return;
			if (hovered != null) Send(hovered, "OnMouseExit", null, true);
			hovered = now;
			if (now != null) Send(now, "OnMouseEnter", null, true);
		}

		internal static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, bool triggers, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			bool found = false;
			foreach (GameObject g in objects)
			{
				if (!g.activeInHierarchy || ((1 << g.layer) & layerMask) == 0) continue;
				foreach (Collider c in g.components.OfType<Collider>())
				{
					if (!c.enabled || (c.isTrigger && !triggers)) continue;
					Bounds b = c.bounds;
					float t;
					if (b.Contains(origin) || !b.IntersectRay(origin, dir, out t) || t > maxDistance || (found && t >= hit.distance)) continue;
					hit = new RaycastHit { point = origin + dir * t, distance = t, collider = c };
					found = true;
				}
			}
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			if (Advance(co)) coroutines.Add(co);
			return co;
		}

		// Runs to the next yield: 0 or null resumes next frame, WaitForSeconds after that much game time.
		static bool Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = wait != null ? Time.realtimeSinceStartup + wait.seconds : (frameCount + 1) * Time.step;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.owner.destroyed || co.owner.go.destroyed) coroutines.Remove(co);
				else if (Time.realtimeSinceStartup + 1e-4f >= co.resumeAt && !Advance(co)) coroutines.Remove(co);
			}
		}

		class PairComparer : IEqualityComparer<(Collider, Collider)>
		{
			public bool Equals((Collider, Collider) a, (Collider, Collider) b)
			{
				return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2);
			}
			public int GetHashCode((Collider, Collider) p)
			{
				return RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2);
			}
		}
	}
}
