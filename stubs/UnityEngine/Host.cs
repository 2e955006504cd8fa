// Not Unity API: the host-facing side of the engine stand-in. The host registers a builder per
// scene name, loads a scene and runs frames; each frame runs, as Unity does, Start, FixedUpdate,
// Update, coroutines, due Invokes and LateUpdate for active, enabled scripts, then loads a pending
// scene. Time is the host's: each frame is 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public string name; public float until; public AsyncOperation op; public int frame; public bool stopped; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool building;
		internal static string pendingLoad;
		internal static AsyncOperation pendingAsync;
		static int frameCount;
		public static bool quit;

		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }
		public static void AddScene(string name, Action builder) { builders[name] = builder; }

		// Destroys the old scene's objects, builds the new one and wakes its active scripts.
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToList()) go.destroyed = true;
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			pendingLoad = null;
			pendingAsync = null;
			Application.loadedLevelName = name;
			Console.WriteLine("scene: " + name);
			building = true;
			try { builders[name](); }
			finally { building = false; }
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Wake(go);
		}

		public static void KeyDown(KeyCode key) { Input.down.Add(key); }

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			foreach (MonoBehaviour s in Running().Where(s => !s.started)) {
				s.started = true;
				Call(s, "Start");
			}
			// FixedUpdate runs exactly once per frame whenever the time scale is above 0, whatever
			// that scale is. Unity runs it once per 0.02 s of scaled time, so at a time scale of
			// 0.5 it would run about every other frame.
			if (Time.timeScale > 0) Message("FixedUpdate");
			Message("Update");
			// A coroutine whose script is disabled waits here until the script is enabled again.
			// Unity keeps running the coroutines of a disabled script and stops them only when the
			// object is deactivated.
			foreach (Routine r in routines.ToList())
				if (!r.stopped && r.frame != frameCount && IsRunning(r.owner) && Time.time >= r.until && (r.op == null || r.op.isDone))
					Step(r);
			foreach (Invocation i in invokes.ToList().Where(i => i.due <= Time.time && IsRunning(i.owner))) {
				if (!invokes.Contains(i)) continue;
				if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
				Call(i.owner, i.method);
			}
			Message("LateUpdate");
			Input.down.Clear();
			Input.touches = new Touch[0];
			if (pendingAsync != null) {
				// Loading is faked: progress rises by 0.3 per frame up to 0.9, and the scene loads
				// on the following frame, however large it is.
				if (pendingAsync.progress < 0.9f) pendingAsync.progress = Math.Min(0.9f, pendingAsync.progress + 0.3f);
				else {
					AsyncOperation op = pendingAsync;
					LoadScene(op.scene);
					op.progress = 1;
					op.isDone = true;
				}
			}
			if (pendingLoad != null) LoadScene(pendingLoad);
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !quit; n--) Frame();
		}

		// Sends OnTriggerEnter, OnTriggerExit or OnCollisionEnter to the scripts of a, given b's collider.
		public static void Contact(string message, GameObject a, GameObject b)
		{
			Collider other = b.GetComponent<Collider>();
			if (!a.activeInHierarchy || !b.activeInHierarchy || !other.enabled || !a.GetComponent<Collider>().enabled) return;
			object arg = message == "OnCollisionEnter" ? (object)new Collision { collider = other } : other;
			foreach (MonoBehaviour s in a.components.OfType<MonoBehaviour>().ToList())
				if (!s.destroyed && a.activeInHierarchy) Call(s, message, arg);
		}

		public static T Existing<T>(GameObject go) where T : Component { return go.components.OfType<T>().FirstOrDefault(); }

		internal static GameObject FindObject(Func<GameObject, bool> match, bool activeOnly)
		{
			return objects.FirstOrDefault(go => (!activeOnly || go.activeInHierarchy) && match(go));
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>().ToList()).Where(IsRunning).ToList();
		}
		static bool IsRunning(MonoBehaviour s) { return !s.destroyed && !s.go.destroyed && s.enabled && s.awoken && s.go.activeInHierarchy; }
		static void Message(string name)
		{
			foreach (MonoBehaviour s in Running())
				if (IsRunning(s) && s.started) Call(s, name);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				methods[key] = m;
			}
			return m;
		}
		static void Call(MonoBehaviour s, string name, params object[] args)
		{
			MethodInfo m = FindMethod(s.GetType(), name);
			if (m == null) return;
			// An exception thrown by a script ends the frame and reaches the host. Unity would log
			// it and carry on with the other scripts.
			try { m.Invoke(s, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		// Awake when an object first becomes active, then OnEnable for its enabled scripts.
		static void Wake(GameObject root)
		{
			if (building || root.destroyed || !root.activeInHierarchy) return;
			foreach (MonoBehaviour s in root.components.OfType<MonoBehaviour>().ToList()) {
				if (s.destroyed || !root.activeInHierarchy) continue;
				if (!s.awoken) { s.awoken = true; Call(s, "Awake"); }
				if (s.enabled && root.activeInHierarchy && !s.destroyed) OnEnable(s);
			}
			foreach (Transform child in root.transform.children.ToList())
				if (child.gameObject.active) Wake(child.gameObject);
		}
		static void Sleep(GameObject root)
		{
			foreach (MonoBehaviour s in root.components.OfType<MonoBehaviour>().ToList()) {
				StopCoroutines(r => r.owner == s);
				if (s.live) OnDisable(s);
			}
			foreach (Transform child in root.transform.children.ToList())
				if (child.gameObject.active) Sleep(child.gameObject);
		}
		internal static void ActivityChanged(GameObject go, bool wasActive)
		{
			if (building || wasActive == go.activeInHierarchy) return;
			if (wasActive) Sleep(go); else Wake(go);
		}
		internal static void EnabledChanged(MonoBehaviour s)
		{
			if (s.enabled) {
				if (!s.awoken) { s.awoken = true; Call(s, "Awake"); }
				OnEnable(s);
			} else if (s.live) OnDisable(s);
		}
		internal static void Added(MonoBehaviour s)
		{
			if (building || !s.go.activeInHierarchy) return;
			s.awoken = true;
			Call(s, "Awake");
			if (s.enabled) OnEnable(s);
		}
		// OnEnable and OnDisable come in turns, once each.
		static void OnEnable(MonoBehaviour s) { if (!s.live) { s.live = true; Call(s, "OnEnable"); } }
		static void OnDisable(MonoBehaviour s) { s.live = false; Call(s, "OnDisable"); }

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate });
		}
		// As in Unity, a coroutine runs at once up to its first yield.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.go.activeInHierarchy) return null;
			Routine r = new Routine { owner = owner, routine = routine, name = name };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}
		internal static void StopCoroutines(Predicate<Routine> match)
		{
			foreach (Routine r in routines.Where(r => match(r))) r.stopped = true;
			routines.RemoveAll(match);
		}
		static void Step(Routine r)
		{
			r.frame = frameCount;
			r.op = null;
			if (!r.routine.MoveNext() || r.stopped) { r.stopped = true; routines.Remove(r); return; }
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.op = r.routine.Current as AsyncOperation;
		}

		internal static Object Clone(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try { copy = CloneTree(source, null, map); copy.name = source.name + "(Clone)"; }
			finally { building = wasBuilding; }
			// References inside the copied tree point at the copies, as in Unity.
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object v = f.GetValue(c) as Object;
						if (v != null && map.ContainsKey(v)) f.SetValue(c, map[v]);
					}
			Wake(copy);
			return original is GameObject ? copy : map[original];
		}
		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				// Every field is copied, private ones too, and arrays and lists stay shared with
				// the original. Unity's Instantiate copies only serialized fields and gives the
				// copy its own arrays and lists.
				Component copy = (Component)c.ShallowCopy();
				copy.go = go;
				MonoBehaviour s = copy as MonoBehaviour;
				if (s != null) s.awoken = s.started = s.live = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// Removal happens at once and no OnDestroy is sent. Unity defers destruction to the end of
		/// the current frame and calls OnDestroy.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject) {
				GameObject go = (GameObject)obj;
				if (go.activeInHierarchy) Sleep(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				DestroyTree(go);
			} else if (obj is Component) {
				Component c = (Component)obj;
				c.go.components.Remove(c);
				MonoBehaviour s = c as MonoBehaviour;
				if (s != null) { s.destroyed = true; invokes.RemoveAll(i => i.owner == s); StopCoroutines(r => r.owner == s); }
			}
		}
		static void DestroyTree(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			invokes.RemoveAll(i => i.owner.go == go);
			foreach (Transform child in go.transform.children.ToList()) DestroyTree(child.gameObject);
		}
	}
}
