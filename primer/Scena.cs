// The host's part of each scene: the objects the scripts find by name, their components and the fields the
// editor would wire. Scenes are not data here, so each level's first objects are built in code.
using System.Reflection;
using UnityEngine;

public static class Scena
{
	/// <summary>An object with an Animation (the scripts animate most of what they touch), under a parent.</summary>
	public static GameObject Objekat(string ime, GameObject roditelj = null, bool aktivan = true)
	{
		GameObject go = new GameObject(ime);
		go.AddComponent<Animation>();
		go.AddComponent<Renderer>();
		if (roditelj != null) go.transform.parent = roditelj.transform;
		go.SetActive(aktivan);
		return go;
	}

	/// <summary>A button: an object with a box collider that the pointer can hit.</summary>
	public static GameObject Dugme(string ime, GameObject roditelj, float x, float y, float z = 0, float velicina = 1)
	{
		GameObject go = Objekat(ime, roditelj);
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<BoxCollider>().size = new Vector3(velicina, velicina, 0.1f);
		return go;
	}

	public static Camera Kamera(string ime = "Main Camera", float z = -25, float velicina = 6.5f)
	{
		GameObject go = Objekat(ime);
		go.transform.position = new Vector3(0, 0, z);
		Camera c = go.AddComponent<Camera>();
		c.orthographicSize = velicina;
		return c;
	}

	/// <summary>A script on a new object; each of its public object, sound and text fields left empty gets
	/// an object of its own, named after the field, under the script's object.</summary>
	public static T Skripta<T>(string ime, GameObject roditelj = null) where T : MonoBehaviour, new()
	{
		GameObject go = Objekat(ime, roditelj);
		T s = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(s) != null && !(f.GetValue(s) is Object && (Object)f.GetValue(s) == null)) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(s, Objekat(f.Name, go));
			else if (f.FieldType == typeof(AudioSource)) f.SetValue(s, Objekat(f.Name, go).AddComponent<AudioSource>());
			else if (f.FieldType == typeof(TextMesh)) f.SetValue(s, Objekat(f.Name, go).AddComponent<TextMesh>());
		}
		return s;
	}

	/// <summary>Screen point of a world position, as the main camera sees it.</summary>
	public static Vector3 NaEkranu(GameObject go) { return Camera.main.WorldToScreenPoint(go.transform.position); }

	/// <summary>A tap on the object where it stands after a frame: pointer down, a frame, pointer up, a frame.</summary>
	public static void Tapni(GameObject go)
	{
		Host.Frame();
		Vector3 p = NaEkranu(go);
		Host.PointerDown(p.x, p.y);
		Host.Frame();
		Host.PointerUp();
		Host.Frame();
	}

	public static void Logo()
	{
		Kamera();
		global::Logo logo = Skripta<global::Logo>("Logo");
		logo.Linije.SetActive(false);
		logo.Prekriveno.SetActive(false);
		logo.zvezdica1.SetActive(false);
		logo.zvezdica2.SetActive(false);
		logo.BelaPozadina.SetActive(false);
		logo.Finalna.SetActive(false);
	}

	public static void Strip()
	{
		KameraStrip strip = Skripta<KameraStrip>("Main Camera");
		strip.gameObject.transform.position = new Vector3(0, 0, -25);
		strip.gameObject.AddComponent<Camera>().orthographicSize = 6.5f;
		GameObject skip = Objekat("Skip");
		strip.SkipDugme = Dugme("DugmeSkip", skip, 0, 0, 0, 1.5f);
		Dugme("Ostalo", null, 0, 0, 0, 40);
	}
}
