// Stand-in for the Unity engine's player loop (UnityEngine): the hooks the host and tests drive frames, scenes and input with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static float frameStep = 1f / 30f;
		public static Action<string> sceneBuilder;
		public static Action<string> log = Console.WriteLine;
		public static List<string> sounds = new List<string> ();
		public static List<string> openedURLs = new List<string> ();
		public static List<string> guiButtons = new List<string> ();
		public static bool quitRequested;
		public static string dataPath = Path.Combine (AppContext.BaseDirectory, "PersistentData");
		public static string activeScene = "";

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<(MonoBehaviour b, string name, double at)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static List<(Object obj, double at)> destroyQueue = new List<(Object, double)> ();
		internal static List<WWW> requests = new List<WWW> ();
		internal static double time;
		internal static int frameCount;
		internal static string pendingScene;
		internal static string guiClick;
		internal static bool inGUI;
		internal static int touchPhase;
		internal static Vector3 mousePosition;
		static Queue<Vector3> touches = new Queue<Vector3> ();
		static GameObject mouseTarget;
		static bool inFrame;
		static bool building;
		static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]> ();

		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ()) DestroyNow (go);
			objects.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroyQueue.Clear ();
			requests.Clear ();
			touches.Clear ();
			touchPhase = 0;
			mousePosition = new Vector3 ();
			mouseTarget = null;
			time = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			pendingScene = null;
			activeScene = "";
			guiClick = null;
			guiButtons.Clear ();
			sounds.Clear ();
			openedURLs.Clear ();
			quitRequested = false;
			Resources.cache.Clear ();
			GUI.color = Color.white;
			Screen.sleepTimeout = 0;
			inFrame = building = inGUI = false;
		}

		public static void SetScreen (int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static IEnumerable<GameObject> AllObjects () { return objects.ToArray (); }

		public static void StartScene (string name)
		{
			bool was = inFrame;
			inFrame = true;
			try {
				pendingScene = null;
				LoadNow (name);
			} finally {
				inFrame = was;
			}
		}

		public static void Run (float seconds)
		{
			int frames = (int)Math.Ceiling (seconds / frameStep - 0.001);
			for (int i = 0; i < frames; i++) Step ();
		}

		public static void Step ()
		{
			if (requests.Count > 0) {
				// This waits up to 30 seconds on the web requests in flight, so a request that
				// answers in that time is done by this frame; in Unity a request completes in the
				// background over frames without stalling the loop.
				Task.WaitAll (requests.ConvertAll (w => w.task).ToArray (), TimeSpan.FromSeconds (30));
				requests.RemoveAll (w => w.isDone);
			}
			inFrame = true;
			frameCount++;
			// Game time moves by the fixed frameStep times timeScale whatever the wall clock,
			// unlike Unity, whose frame time follows real elapsed time.
			time += frameStep * Time.timeScale;
			if (touchPhase == 1) touchPhase = 2;
			else if (touches.Count > 0) { mousePosition = touches.Dequeue (); touchPhase = 1; }
			else touchPhase = 0;

			AwakeAll ();
			foreach (MonoBehaviour b in Behaviours ())
				if (Live (b) && !b.started) {
					b.started = true;
					Message (b, "Start", false, null);
				}
			foreach (GameObject go in objects.ToArray ()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D> ();
				if (body != null && go.activeInHierarchy) body.Simulate (Time.deltaTime);
			}
			MouseEvents ();
			foreach (MonoBehaviour b in Behaviours ()) if (Live (b) && b.started) Message (b, "Update", false, null);
			RunCoroutines ();
			List<(MonoBehaviour b, string name, double at)> due = invokes.FindAll (i => i.at <= time + 1e-6);
			invokes.RemoveAll (i => i.at <= time + 1e-6);
			foreach (var i in due) if (i.b) Message (i.b, i.name, false, null);
			guiButtons.Clear ();
			inGUI = true;
			foreach (MonoBehaviour b in Behaviours ()) if (Live (b)) Message (b, "OnGUI", false, null);
			inGUI = false;
			guiClick = null;
			List<(Object obj, double at)> dead = destroyQueue.FindAll (d => d.at <= time + 1e-6);
			destroyQueue.RemoveAll (d => d.at <= time + 1e-6);
			foreach (var d in dead) DestroyNow (d.obj);
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				LoadNow (scene);
			}
			inFrame = false;
		}

		public static void Touch (Vector3 screenPoint) { touches.Enqueue (screenPoint); }

		// Touches the named object's collider where it is on the screen; false when none is there.
		public static bool TouchObject (string name)
		{
			Camera cam = Camera.main;
			if (cam == null) return false;
			foreach (GameObject go in objects)
				if (go.name == name && go.activeInHierarchy)
					foreach (Component c in go.GetComponentsInChildren<Component> (false))
						if (Enabled (c)) {
							Vector3 p = cam.WorldToScreenPoint (c is BoxCollider ? ((BoxCollider)c).WorldCenter () : ((BoxCollider2D)c).WorldCenter ());
							if (!OnScreen (p)) continue;
							Touch (p);
							return true;
						}
			return false;
		}

		public static bool OnScreen (Vector3 screenPoint)
		{
			return screenPoint.x >= -1 && screenPoint.x <= Screen.width + 1 && screenPoint.y >= -1 && screenPoint.y <= Screen.height + 1;
		}

		public static bool Click (string name)
		{
			GameObject byPath = GameObject.Find (name);
			foreach (GameObject go in objects.ToArray ()) {
				if ((go.name != name && go != byPath) || !go.activeInHierarchy) continue;
				UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button> ();
				if (button == null || !button.enabled || !button.interactable) continue;
				bool was = inFrame;
				inFrame = true;
				try {
					button.onClick.Invoke ();
				} catch (Exception e) {
					Debug.LogError (e);
				} finally {
					inFrame = was;
				}
				return true;
			}
			return false;
		}

		public static void GuiClick (string label) { guiClick = label; }

		// The app goes to the background (true) or comes back (false): OnApplicationPause to every live behaviour.
		public static void Pause (bool pause)
		{
			foreach (MonoBehaviour b in Behaviours ()) if (Live (b)) Message (b, "OnApplicationPause", true, pause);
		}

		public static void MakePrefab (GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform> (true)) {
				t.gameObject.isAsset = true;
				objects.Remove (t.gameObject);
			}
			if (go.transform.parent != null) go.transform.SetParent (null, true);
			StopDead ();
		}

		// Every root not kept by DontDestroyOnLoad goes, the host builds the scene, then OnLevelWasLoaded.
		static void LoadNow (string name)
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.keep) DestroyNow (go);
			activeScene = name;
			building = true;
			try {
				if (sceneBuilder != null) sceneBuilder (name);
			} finally {
				building = false;
			}
			AwakeAll ();
			// OnLevelWasLoaded always receives 0 here, whatever scene was loaded, unlike Unity,
			// which passes the loaded scene's build index.
			foreach (MonoBehaviour b in Behaviours ())
				if (b && b.gameObject.activeInHierarchy) Message (b, "OnLevelWasLoaded", true, 0);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				foreach (Component c in go.components) if (c is MonoBehaviour) list.Add ((MonoBehaviour)c);
			return list;
		}

		static bool Live (MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		// Awake runs at once while game code runs; objects the host builds between frames or in sceneBuilder wait for the builder's end or the next frame.
		internal static void AwakeOne (MonoBehaviour b)
		{
			if (b.awoken || !inFrame || building || !b || b.gameObject.isAsset || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Message (b, "Awake", false, null);
		}

		internal static void AwakeTree (GameObject go)
		{
			foreach (Component c in go.components.ToArray ()) if (c is MonoBehaviour) AwakeOne ((MonoBehaviour)c);
			foreach (Transform t in go.transform.children.ToArray ()) AwakeTree (t.gameObject);
		}

		static void AwakeAll ()
		{
			foreach (GameObject go in objects.ToArray ()) if (go.transform.parent == null) AwakeTree (go);
		}

		internal static void ActiveChanged (GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (now && !was) AwakeTree (go);
			if (was && !now) StopDead ();
		}

		internal static void DestroyNow (Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if ((object)go != null) {
				foreach (Transform t in go.transform.children.ToArray ()) DestroyNow (t.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
				objects.Remove (go);
			} else if (o is Component) {
				// Destroying a Transform is silently ignored here; Unity refuses it and logs an
				// error.
				if (o is Transform) return;
				((Component)o).gameObject.components.Remove ((Component)o);
			}
			o.destroyed = true;
			StopDead ();
		}

		static void MouseEvents ()
		{
			if (touchPhase == 1) {
				mouseTarget = HitObject (mousePosition);
				if (mouseTarget) Send (mouseTarget, "OnMouseDown", false, null, SendMessageOptions.DontRequireReceiver, false);
			} else if (touchPhase == 2 && mouseTarget) {
				GameObject target = mouseTarget;
				mouseTarget = null;
				Send (target, "OnMouseUp", false, null, SendMessageOptions.DontRequireReceiver, false);
				if (HitObject (mousePosition) == target) Send (target, "OnMouseUpAsButton", false, null, SendMessageOptions.DontRequireReceiver, false);
			}
		}

		// The enabled box collider under the screen point, on the screen, that is nearest the camera (smallest z).
		static GameObject HitObject (Vector3 screenPoint)
		{
			Camera cam = Camera.main;
			if (cam == null || !OnScreen (screenPoint)) return null;
			Vector3 p = cam.ScreenToWorldPoint (screenPoint);
			GameObject best = null;
			float bestZ = float.MaxValue;
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (!Enabled (c)) continue;
					bool hit = c is BoxCollider ? ((BoxCollider)c).Contains (p) : ((BoxCollider2D)c).Contains (p);
					// The object picked is the one whose transform z is smallest, not the first
					// collider along a camera ray as with Unity's mouse events, so a collider
					// offset in z is ranked by its object's position.
					if (hit && go.transform.position.z < bestZ) {
						best = go;
						bestZ = go.transform.position.z;
					}
				}
			}
			return best;
		}

		static bool Enabled (Component c)
		{
			if (c is BoxCollider) return ((BoxCollider)c).enabled;
			return c is BoxCollider2D && ((BoxCollider2D)c).enabled;
		}

		internal static void Send (GameObject go, string name, bool hasArg, object value, SendMessageOptions options, bool broadcast)
		{
			if (!SendTo (go, name, hasArg, value, broadcast) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + name + " has no receiver!");
		}

		static bool SendTo (GameObject go, string name, bool hasArg, object value, bool broadcast)
		{
			if (!go || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour && Message ((MonoBehaviour)c, name, hasArg, value)) any = true;
			if (broadcast)
				foreach (Transform t in go.transform.children.ToArray ())
					if (SendTo (t.gameObject, name, hasArg, value, true)) any = true;
			return any;
		}

		// Calls the named method (private too) if the behaviour has one; a returned IEnumerator runs as a coroutine.
		internal static bool Message (MonoBehaviour b, string name, bool hasArg, object value)
		{
			MethodInfo m;
			object[] args;
			if (!Pick (b.GetType (), name, hasArg, value, out m, out args)) return false;
			IEnumerator routine = Call (b, m, args) as IEnumerator;
			if (routine != null) StartCoroutine (b, routine, null);
			return true;
		}

		// A one-parameter method that takes the value, else a parameterless one.
		internal static bool Pick (Type type, string name, bool hasArg, object value, out MethodInfo method, out object[] args)
		{
			MethodInfo[] list;
			if (!methods.TryGetValue ((type, name), out list)) {
				List<MethodInfo> found = new List<MethodInfo> ();
				for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters ().Length <= 1 && !m.ContainsGenericParameters) found.Add (m);
				methods[(type, name)] = list = found.ToArray ();
			}
			foreach (MethodInfo m in list) {
				ParameterInfo[] ps = m.GetParameters ();
				if (hasArg && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType (value))) {
					method = m;
					args = new object[] { value };
					return true;
				}
			}
			foreach (MethodInfo m in list)
				if (m.GetParameters ().Length == 0) {
					method = m;
					args = null;
					return true;
				}
			method = null;
			args = null;
			return false;
		}

		// Like the engine, an exception in game code is logged and the frame goes on.
		internal static object Call (MonoBehaviour b, MethodInfo m, object[] args)
		{
			try {
				return m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour b, IEnumerator routine, string methodName)
		{
			if (!b.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine ();
			c.owner = b;
			c.routine = routine;
			c.methodName = methodName;
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour b, string methodName)
		{
			foreach (Coroutine c in coroutines)
				if ((object)c.owner == b && c.methodName == methodName) c.done = true;
			coroutines.RemoveAll (c => c.done);
		}

		static void StopDead ()
		{
			foreach (Coroutine c in coroutines)
				if (!c.owner || c.owner.gameObject.isAsset || !c.owner.gameObject.activeInHierarchy) c.done = true;
			coroutines.RemoveAll (c => c.done);
		}

		static void RunCoroutines ()
		{
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (c.done) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) {
					c.done = true;
					coroutines.Remove (c);
				} else if (Ready (c)) {
					Advance (c);
				}
			}
		}

		static bool Ready (Coroutine c)
		{
			if (frameCount <= c.waitFrame) return false;
			if (c.waitFor is WaitForSeconds) return time >= c.waitUntil - 1e-6;
			if (c.waitFor is WWW) return ((WWW)c.waitFor).isDone;
			if (c.waitFor is Coroutine) return ((Coroutine)c.waitFor).done;
			return true;
		}

		static void Advance (Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogError (e);
				more = false;
			}
			if (!more || c.done) {
				c.done = true;
				coroutines.Remove (c);
				return;
			}
			object y = c.routine.Current;
			if (y is IEnumerator) y = StartCoroutine (c.owner, (IEnumerator)y, null);
			c.waitFor = y;
			c.waitFrame = frameCount;
			if (y is WaitForSeconds) c.waitUntil = time + ((WaitForSeconds)y).seconds;
		}
	}
}
