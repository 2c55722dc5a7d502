// Stand-in for the Unity engine: the host's side. The start program and the tests play the part Unity plays
// on the phone: they build the scenes' objects, run frames, feed input and read what happened. The game's
// scripts never call this class.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static int building;
		internal static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

		/// <summary>Removes every object and clears prefs, time, input, logs and the activity's call log.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all) go.destroyed = true;
			GameObject.all.Clear();
			toDestroy.Clear();
			builders.Clear();
			building = 0;
			PlayerPrefs.file = null;
			PlayerPrefs.values.Clear();
			Time.scale = 1;
			Time.now = Time.real = Time.delta = 0;
			Input.pointer = Vector3.zero;
			Input.held = Input.downNow = Input.upNow = Input.downPending = Input.upPending = false;
			Input.keys.Clear(); Input.keysDown.Clear(); Input.keysUp.Clear();
			Input.keysDownPending.Clear(); Input.keysUpPending.Clear();
			Debug.logs = Debug.warnings = Debug.errors = 0;
			Debug.errorMessages.Clear();
			AndroidJavaObject.calls.Clear();
			Application.level = 0;
			Application.pendingLevel = -1;
			Application.quit = false;
			Application.runningOn = RuntimePlatform.Android;
			Screen.w = 1280;
			Screen.h = 720;
			SystemInfo.device = "Stand-in";
			Random.generator = new System.Random(0);
		}

		/// <summary>Prefs are read from this file now and written to it by PlayerPrefs.Save.</summary>
		public static void PrefsFile(string path)
		{
			PlayerPrefs.file = path;
			PlayerPrefs.Load();
		}

		public static void Echo(bool on) { Debug.echo = on; }
		public static void ScreenSize(int width, int height) { Screen.w = width; Screen.h = height; }
		public static void Platform(RuntimePlatform platform) { Application.runningOn = platform; }
		public static void SeedRandom(int seed) { Random.generator = new System.Random(seed); }
		public static void Level(int index) { Application.level = index; }

		/// <summary>Builds a scene's objects: Awake and OnEnable wait until the builder has wired them all.</summary>
		public static void Build(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			if (building == 0)
				foreach (GameObject go in GameObject.all.ToArray())
					if (go.activeInHierarchy) LifeCycle.Activate(go, false);
		}

		/// <summary>Called when the game loads that level (0 Logo, 1 Strip, 2 PrvaScena, 3 PreloaderScena, 4 Glavna2).</summary>
		public static void OnLevel(int index, Action builder) { builders[index] = builder; }

		public static int LoadedLevel { get { return Application.level; } }
		public static bool QuitRequested { get { return Application.quit; } }
		public static int ErrorCount { get { return Debug.errors; } }
		public static List<string> Errors { get { return Debug.errorMessages; } }
		public static List<KeyValuePair<string, object[]>> ActivityCalls { get { return AndroidJavaObject.calls; } }

		internal static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Phase(string message)
		{
			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy)
					Messages.Call(mb, message, Messages.None, false);
		}

		/// <summary>One frame: Start for new scripts, Update, coroutines, invokes, LateUpdate, then destroys and a level load.</summary>
		public static void Frame()
		{
			Time.delta = Time.frame * Time.scale;
			Time.now += Time.delta;
			Time.real += Time.frame;
			Input.NextFrame();
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Scripts())
				{
					if (mb.started || !mb.enabledCalled || !mb.gameObject.activeInHierarchy) continue;
					mb.started = true;
					any = true;
					Messages.Call(mb, "Start", Messages.None, false);
				}
			}
			if (Time.scale > 0) Phase("FixedUpdate");
			Phase("Update");
			Coroutines.ResumeAll();
			Invokes.RunAll();
			Phase("LateUpdate");
			EndOfFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Time.frame - 0.001);
			for (int i = 0; i < frames; i++) Frame();
		}

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				Object[] list = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			if (Application.pendingLevel < 0) return;
			int next = Application.pendingLevel;
			Application.pendingLevel = -1;
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parentTransform == null && !go.kept) DestroyNow(go);
			Application.level = next;
			Console.WriteLine("[host] level " + next + " (" + Application.loadedLevelName + ") loaded");
			Action builder;
			if (builders.TryGetValue(next, out builder)) Build(builder);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				List<GameObject> before = LifeCycle.ActiveTree(go);
				go.active = false;
				LifeCycle.Deactivate(before);
				foreach (GameObject g in go.Tree())
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					GameObject.all.Remove(g);
				}
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				return;
			}
			Component comp = o as Component;
			if (comp == null || comp is Transform) { o.destroyed = true; return; }
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null)
			{
				foreach (Coroutines.Routine r in mb.routines) r.stopped = true;
				mb.routines.Clear();
				mb.invokes.Clear();
				if (mb.enabledCalled) { mb.enabledCalled = false; Messages.Call(mb, "OnDisable", Messages.None, false); }
			}
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		// Input: each change shows from the next frame on, as Unity reports it.
		public static void PointerDown(float x, float y) { Input.pointer = new Vector3(x, y, 0); Input.downPending = true; }
		public static void PointerMove(float x, float y) { Input.pointer = new Vector3(x, y, 0); }
		public static void PointerUp() { Input.upPending = true; }
		public static void KeyDown(KeyCode key) { Input.keysDownPending.Add(key); }
		public static void KeyUp(KeyCode key) { Input.keysUpPending.Add(key); }

		/// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause for every script.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Scripts())
				if (Messages.Has(mb, "OnApplicationPause")) Messages.Call(mb, "OnApplicationPause", paused, false);
		}
	}
}
