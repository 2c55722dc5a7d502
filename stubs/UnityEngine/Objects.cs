// Stand-in for the Unity engine: objects, components, transforms, the life cycle and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj)
		{
			if ((object)obj != null && !Host.toDestroy.Contains(obj)) Host.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null && obj is Component) go = ((Component)obj).gameObject;
			// Marks the root, so a child passed here keeps its whole tree alive, whereas Unity
			// accepts only root objects and warns for any other.
			if (go != null) go.transform.Root().gameObject.kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (source == null) source = ((Component)original).gameObject;
			GameObject copy = Cloning.Clone(source, position, rotation);
			if (original is GameObject) return copy;
			return copy.GetComponent(original.GetType());
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;
		readonly Transform ownTransform;

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			all.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!active || destroyed) return false;
				Transform p = ownTransform.parentTransform;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in all)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}

		/// <summary>Host and tests: adds a component; a script on an active object wakes at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.owner = this;
			components.Add(c);
			if (activeInHierarchy) LifeCycle.Activate(this, false);
			return c;
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> before = LifeCycle.ActiveTree(this);
			active = value;
			if (value) LifeCycle.Activate(this, true);
			else LifeCycle.Deactivate(before);
		}

		public void SendMessage(string methodName) { Messages.Send(this, methodName, Messages.None, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, Messages.None, options); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, options); }

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in ownTransform.children.ToArray())
				foreach (GameObject go in child.gameObject.Tree())
					yield return go;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Animation animation { get { return owner.animation; } }
		public Collider collider { get { return owner.collider; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		// Engine components copy their own state when an object is instantiated.
		internal virtual void CopyFrom(Component source, Dictionary<object, object> map) { }
	}

	/// <summary>
	/// Has no enabled flag here, so a single script cannot be switched off, unlike Unity's
	/// Behaviour.enabled.
	/// </summary>
	public class Behaviour : Component
	{
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : Quaternion.Multiply(parentTransform.rotation, localRot); }
			set { localRot = parentTransform == null ? value : Quaternion.Multiply(Quaternion.Inverse(parentTransform.rotation), value); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = LossyScale();
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				localScl = value == null ? scale : Vector3.Divide(scale, value.LossyScale());
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void Translate(Vector3 translation) { position = position + Quaternion.Rotate(rotation, translation); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Rotate(localRot, Vector3.Scale(localScl, p)) + localPos;
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			return Vector3.Divide(Quaternion.Rotate(Quaternion.Inverse(localRot), Vector3.Minus(inParent, localPos)), localScl);
		}

		internal Vector3 LossyScale()
		{
			return parentTransform == null ? localScl : Vector3.Scale(parentTransform.LossyScale(), localScl);
		}

		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }

		internal override void CopyFrom(Component source, Dictionary<object, object> map)
		{
			Transform t = (Transform)source;
			localPos = t.localPos;
			localRot = t.localRot;
			localScl = t.localScl;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enabledCalled, started;
		internal readonly List<Coroutines.Routine> routines = new List<Coroutines.Routine>();
		internal readonly List<Invokes.Repeating> invokes = new List<Invokes.Repeating>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutines.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, Messages.None); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = Messages.Call(this, methodName, value, true);
			IEnumerator e = result as IEnumerator;
			// An inactive object gets no error here, unlike the IEnumerator overload above and
			// Unity, which logs that the coroutine couldn't be started.
			if (e == null || !gameObject.activeInHierarchy) return null;
			return Coroutines.Start(this, e, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutines.Routine r in routines)
				if (r.methodName == methodName) r.stopped = true;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invokes.Repeating(methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(i => i.methodName == methodName);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Awake, OnEnable, OnDisable as Unity calls them on changes of activeInHierarchy.</summary>
	static class LifeCycle
	{
		internal static List<GameObject> ActiveTree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in root.Tree())
				if (go.activeInHierarchy) list.Add(go);
			return list;
		}

		internal static void Activate(GameObject root, bool whole)
		{
			if (Host.building > 0) return;
			IEnumerable<GameObject> objects = whole ? root.Tree() : new GameObject[] { root };
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.enabledCalled || mb.destroyed || !go.activeInHierarchy) continue;
					if (!mb.awoken)
					{
						mb.awoken = true;
						Messages.Call(mb, "Awake", Messages.None, false);
					}
					mb.enabledCalled = true;
					Messages.Call(mb, "OnEnable", Messages.None, false);
				}
			}
		}

		internal static void Deactivate(List<GameObject> before)
		{
			foreach (GameObject go in before)
			{
				if (go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					foreach (Coroutines.Routine r in mb.routines) r.stopped = true;
					mb.routines.Clear();
					mb.invokes.Clear();
					if (!mb.enabledCalled) continue;
					mb.enabledCalled = false;
					Messages.Call(mb, "OnDisable", Messages.None, false);
				}
			}
		}
	}

	/// <summary>Finds and calls script methods by name, as SendMessage and the engine's own messages do.</summary>
	static class Messages
	{
		internal static readonly object None = new object();
		static readonly Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo[] found;
			if (cache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
			found = list.ToArray();
			cache[key] = found;
			return found;
		}

		internal static bool Has(MonoBehaviour mb, string name) { return Methods(mb.GetType(), name).Length > 0; }

		/// <summary>Calls the method; returns its result, or null. Errors in the script are logged as Unity does.</summary>
		internal static object Call(MonoBehaviour mb, string name, object value, bool startCoroutine)
		{
			MethodInfo[] methods = Methods(mb.GetType(), name);
			if (methods.Length == 0) return null;
			MethodInfo method = null;
			object[] args = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (value != None && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
				{ method = m; args = new object[] { value }; break; }
				if (ps.Length == 0 && method == null) { method = m; args = new object[0]; }
			}
			if (method == null)
			{
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": wrong parameters");
				return null;
			}
			try
			{
				object result = method.Invoke(mb, args);
				if (!startCoroutine && result is IEnumerator) mb.StartCoroutine((IEnumerator)result);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !Has(mb, name)) continue;
					received = true;
					Call(mb, name, value, false);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal Coroutines.Routine routine;
	}

	public class AsyncOperation : YieldInstruction
	{
	}

	/// <summary>Coroutines: run to the first yield at once, then resumed each frame after Update.</summary>
	static class Coroutines
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			internal float waitUntil = -1;
			internal Routine waitFor;
			internal bool stopped, finished;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator e, string methodName)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.methodName = methodName;
			r.stack.Push(e);
			owner.routines.Add(r);
			Step(r);
			Coroutine c = new Coroutine();
			c.routine = r;
			return c;
		}

		static void Step(Routine r)
		{
			while (!r.stopped && r.stack.Count > 0)
			{
				bool more;
				try { more = r.stack.Peek().MoveNext(); }
				catch (Exception e) { Debug.LogError(e); r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				object y = r.stack.Peek().Current;
				if (y is WaitForSeconds) r.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) r.waitFor = ((Coroutine)y).routine;
				else if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				// Anything else, null or an AsyncOperation included, resumes on the next frame,
				// whereas Unity holds a coroutine that yields an AsyncOperation until that
				// operation is done.
				return;
			}
			r.finished = true;
			r.owner.routines.Remove(r);
		}

		internal static void ResumeAll()
		{
			foreach (MonoBehaviour mb in Host.Scripts())
				foreach (Routine r in mb.routines.ToArray())
				{
					if (r.stopped || r.finished) continue;
					if (r.waitUntil >= 0 && Time.time < r.waitUntil) continue;
					if (r.waitFor != null && !r.waitFor.finished && !r.waitFor.stopped) continue;
					r.waitUntil = -1;
					r.waitFor = null;
					Step(r);
				}
		}
	}

	static class Invokes
	{
		internal class Repeating
		{
			internal readonly string methodName;
			internal float next;
			internal readonly float rate;
			internal Repeating(string methodName, float next, float rate) { this.methodName = methodName; this.next = next; this.rate = rate; }
		}

		internal static void RunAll()
		{
			foreach (MonoBehaviour mb in Host.Scripts())
				foreach (Repeating i in mb.invokes.ToArray())
				{
					if (Time.time < i.next || !mb.invokes.Contains(i)) continue;
					i.next += i.rate;
					Messages.Call(mb, i.methodName, Messages.None, false);
				}
		}
	}

	/// <summary>Instantiate: a deep copy of the hierarchy, with references inside it pointed at the copies.</summary>
	static class Cloning
	{
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			Host.building++;
			GameObject copy;
			try
			{
				copy = CopyTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<object, object> pair in map)
				{
					Component c = pair.Key as Component;
					if (c == null) continue;
					if (c is MonoBehaviour) CopyFields(c, (Component)pair.Value, map);
					else ((Component)pair.Value).CopyFrom(c, map);
				}
				// After the copied transforms, which would put the copy back where the original is.
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			}
			finally { Host.building--; }
			if (copy.activeInHierarchy) LifeCycle.Activate(copy, true);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name);
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parentTransform = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.owner = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component source, Component target, Dictionary<object, object> map)
		{
			// Only public fields are copied, and lists and other class instances end up shared by
			// original and copy, whereas Unity's serializer gives the copy its own lists and
			// serializable objects and also copies private fields marked for serialization.
			for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					f.SetValue(target, Remap(f.GetValue(source), map));
		}

		internal static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
			Array array = value as Array;
			if (array != null)
			{
				// Arrays get a new array whose elements go through the same remapping; any other
				// reference value that is not an engine object is handed over as it is.
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
