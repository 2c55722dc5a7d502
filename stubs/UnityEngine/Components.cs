// Stand-in for the Unity engine: the engine's components and assets. Nothing is drawn, played or simulated;
// each keeps the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationState
	{
		internal string clip;
		internal bool playing;
		public float speed = 1;
		public float normalizedTime;
		public int layer;

		// The clips are missing art: each is blank and takes no time.
		public float length { get { return 0; } }
	}

	public sealed class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>Every clip played, in order (host and tests).</summary>
		internal readonly List<string> played = new List<string>();

		/// <summary>
		/// A name with no state yet makes a new, empty one here, while Unity's indexer gives null
		/// for a clip the component doesn't have.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState();
					s.clip = name;
					states[name] = s;
				}
				return s;
			}
		}

		/// <summary>
		/// This always returns true, even for a name never added. Unity's Play returns false when
		/// there is no clip of that name.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			foreach (AnimationState other in states.Values)
				if (other.layer == s.layer) other.playing = false;
			s.playing = true;
			played.Add(name);
			return true;
		}

		public bool IsPlaying(string name) { return states.ContainsKey(name) && states[name].playing; }

		public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; }

		public void Stop(string name) { if (states.ContainsKey(name)) states[name].playing = false; }

		internal override void CopyFrom(Component source, Dictionary<object, object> map)
		{
			foreach (KeyValuePair<string, AnimationState> pair in ((Animation)source).states)
			{
				AnimationState s = this[pair.Key];
				s.speed = pair.Value.speed;
				s.normalizedTime = pair.Value.normalizedTime;
				s.layer = pair.Value.layer;
			}
		}
	}

	public class Shader : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class TextAsset : Object
	{
		internal string content;
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	public class Material : Object
	{
		Color materialColor = Color.white;
		public Color color { get { return materialColor; } set { materialColor = value; } }
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }

		internal Material Copy()
		{
			Material m = new Material();
			m.name = name;
			m.materialColor = materialColor;
			m.mainTexture = mainTexture;
			m.shader = shader;
			return m;
		}
	}

	public class Renderer : Component
	{
		Material own;
		bool on = true;

		// Each renderer has its own material instance, as renderer.material gives in Unity.
		public Material material
		{
			get { if (own == null) own = new Material(); return own; }
			set { own = value == null ? null : value.Copy(); }
		}

		public bool enabled { get { return on; } set { on = value; } }

		internal override void CopyFrom(Component source, Dictionary<object, object> map)
		{
			Renderer r = (Renderer)source;
			on = r.on;
			if (r.own != null) own = r.own.Copy();
		}
	}

	public sealed class Mesh : Object
	{
		public Vector2[] uv { get; set; }
	}

	public sealed class MeshFilter : Component
	{
		Mesh own;
		public Mesh mesh { get { if (own == null) own = new Mesh(); return own; } set { own = value; } }
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; }

		internal override void CopyFrom(Component source, Dictionary<object, object> map) { text = ((TextMesh)source).text; }
	}

	public sealed class AudioSource : Behaviour
	{
		float level = 1;
		/// <summary>How many times Play was called (host and tests).</summary>
		internal int plays;

		public float volume { get { return level; } set { level = Mathf.Clamp(value, 0, 1); } }

		public void Play() { plays++; }

		internal override void CopyFrom(Component source, Dictionary<object, object> map) { level = ((AudioSource)source).level; }
	}

	public sealed class ParticleSystem : Component
	{
		bool emission = true;
		/// <summary>Particles asked for with Emit (host and tests).</summary>
		internal int emitted;

		public bool enableEmission { get { return emission; } set { emission = value; } }

		public void Emit(int count) { emitted += count; }

		internal override void CopyFrom(Component source, Dictionary<object, object> map) { emission = ((ParticleSystem)source).emission; }
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }

		/// <summary>
		/// Only BoxCollider overrides this, so any other collider is never hit by a raycast here,
		/// unlike Unity.
		/// </summary>
		internal virtual bool Intersect(Ray ray, out float distance) { distance = 0; return false; }
	}

	/// <summary>A box in the object's local space: centre and size (host-set).</summary>
	public sealed class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool Intersect(Ray ray, out float distance)
		{
			distance = 0;
			Transform t = transform;
			Vector3 scale = t.LossyScale();
			Quaternion inverse = Quaternion.Inverse(t.rotation);
			Vector3 o = Vector3.Divide(Quaternion.Rotate(inverse, Vector3.Minus(ray.origin, t.position)), scale);
			Vector3 d = Vector3.Divide(Quaternion.Rotate(inverse, ray.direction), scale);
			if (scale.x == 0 || scale.y == 0 || scale.z == 0) return false;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
			float[] lo = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
			float[] hi = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (ds[i] == 0)
				{
					if (os[i] < lo[i] || os[i] > hi[i]) return false;
					continue;
				}
				float a = (lo[i] - os[i]) / ds[i], b = (hi[i] - os[i]) / ds[i];
				if (a > b) { float x = a; a = b; b = x; }
				if (a > near) near = a;
				if (b < far) far = b;
			}
			if (near > far || far < 0) return false;
			// A ray that starts inside the box hits it at distance 0 here. Unity's raycasts do not
			// report a collider the ray starts inside.
			distance = near < 0 ? 0 : near;
			return true;
		}

		internal override void CopyFrom(Component source, Dictionary<object, object> map)
		{
			BoxCollider b = (BoxCollider)source;
			center = b.center;
			size = b.size;
			enabled = b.enabled;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (GameObject go in GameObject.all)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					float d;
					if (col == null || !col.enabled || col.destroyed || !col.Intersect(ray, out d) || d > distance) continue;
					if (hit && d >= hitInfo.hitDistance) continue;
					hit = true;
					hitInfo.hitCollider = col;
					hitInfo.hitDistance = d;
					hitInfo.hitPoint = ray.origin + ray.direction * d;
				}
			}
			return hit;
		}
	}

	/// <summary>An orthographic camera looking along its forward axis.</summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;
		internal float nearClipPlane = 0.3f;
		internal bool enabled = true;

		/// <summary>
		/// This is the first enabled camera on an active object, with no tag check. Unity's
		/// Camera.main takes the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.all)
				{
					Camera c = go.activeInHierarchy ? go.GetComponent<Camera>() : null;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		Vector3 Offset(Vector3 screen)
		{
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((screen.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				(screen.y / Screen.height - 0.5f) * 2 * orthographicSize, screen.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + Quaternion.Rotate(transform.rotation, Offset(position));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(origin, Quaternion.Rotate(transform.rotation, Vector3.forward));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Rotate(Quaternion.Inverse(transform.rotation), Vector3.Minus(position, transform.position));
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((local.x / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				(local.y / (2 * orthographicSize) + 0.5f) * Screen.height, local.z);
		}

		internal override void CopyFrom(Component source, Dictionary<object, object> map)
		{
			Camera c = (Camera)source;
			orthographicSize = c.orthographicSize;
			nearClipPlane = c.nearClipPlane;
			enabled = c.enabled;
		}
	}
}
