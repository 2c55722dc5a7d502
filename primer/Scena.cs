// The host's part of each scene: the objects the scripts find by name, their components and the fields the
// editor would wire. Scenes are not data here, so each level's objects are built in code: the logo, the comic strip
// and the preloader here, with what the menu and the level share; the menu in MeniScena, the gameplay scene in
// IgraScena.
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

	/// <summary>A script on a new object, its fields filled as Popuni does unless popuni is false.</summary>
	public static T Skripta<T>(string ime, GameObject roditelj = null, bool popuni = true) where T : MonoBehaviour, new()
	{
		T s = Objekat(ime, roditelj).AddComponent<T>();
		if (popuni) Popuni(s);
		return s;
	}

	/// <summary>Each public object, sound, text or particle field of the script left empty gets an object of its
	/// own, named after the field, under the script's object; an empty array of those gets 30.</summary>
	public static T Popuni<T>(T s) where T : MonoBehaviour
	{
		foreach (FieldInfo f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object v = f.GetValue(s);
			if (v != null && !(v is Object && (Object)v == null) && !(v is System.Array && ((System.Array)v).Length == 0)) continue;
			System.Type tip = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (Deo(tip, null, null) == null) continue;
			if (!f.FieldType.IsArray) { f.SetValue(s, Deo(tip, f.Name, s.gameObject)); continue; }
			System.Array niz = System.Array.CreateInstance(tip, 30);
			for (int i = 0; i < niz.Length; i++) niz.SetValue(Deo(tip, f.Name + i, s.gameObject), i);
			f.SetValue(s, niz);
		}
		return s;
	}

	// A new object for a field of that type (null without a name: only says whether the type is filled).
	static object Deo(System.Type tip, string ime, GameObject roditelj)
	{
		if (tip != typeof(GameObject) && tip != typeof(Transform) && tip != typeof(AudioSource) && tip != typeof(TextMesh)
			&& tip != typeof(ParticleSystem)) return null;
		if (ime == null) return tip;
		GameObject go = Objekat(ime, roditelj);
		if (tip == typeof(GameObject)) return go;
		if (tip == typeof(Transform)) return go.transform;
		if (tip == typeof(AudioSource)) return go.AddComponent<AudioSource>();
		if (tip == typeof(TextMesh)) return go.AddComponent<TextMesh>();
		return go.AddComponent<ParticleSystem>();
	}

	/// <summary>Texts of their own under the object, as many as a parser fills.</summary>
	public static TextMesh[] Tekstovi(GameObject roditelj, int broj)
	{
		TextMesh[] tekstovi = new TextMesh[broj];
		for (int i = 0; i < broj; i++) tekstovi[i] = Objekat("Tekst" + i, roditelj).AddComponent<TextMesh>();
		return tekstovi;
	}

	/// <summary>The settings screen on its object, in front of the screen it opens over: its buttons in a row, the
	/// slider at its "on" end (left) as in the scene, the Language button showing the flag; Popuni once the
	/// scene's own parts are joined.</summary>
	public static Settings Podesavanja(GameObject ekran, bool prvaScena, AudioSource[] zvuci)
	{
		Settings s = ekran.AddComponent<Settings>();
		string[] dugmad = { "BackDugme", "FacebookSet", "Google+Set", "Language", "Music", "Sounds", "Vibration" };
		for (int i = 0; i < dugmad.Length; i++)
		{
			GameObject dugme = Dugme(dugmad[i], ekran, -9 + 3 * i, 5, -2);
			if (dugmad[i] == "Language") s.JeziciDugme = dugme;
		}
		s.Slider = Dugme("Slider", ekran, -0.84f, 3.5f, -2);
		s.prvaScena = prvaScena;
		s.Zvuci = zvuci;
		s.KomunikacijaGame = GameObject.Find("Komunikacija");
		return s;
	}

	/// <summary>The materials' script: the buttons' atlas material, which an Adreno 200 switches to its shader.</summary>
	public static void Materijali()
	{
		SkriptaZaSredjivanjeMaterijala m = Objekat("Materijali").AddComponent<SkriptaZaSredjivanjeMaterijala>();
		m.matZaAtlas2 = new Material();
		m.materijali = new Material[] { m.matZaAtlas2 };
		m.ZaAdreno200 = new Shader();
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
		// The activity answers the system language to Komunikacija before the menu's bridge exists.
		Objekat("Komunikacija").AddComponent<RezervnaKomunikaciona>();
	}

	public static void Strip()
	{
		KameraStrip strip = Skripta<KameraStrip>("Main Camera");
		strip.gameObject.transform.position = new Vector3(0, 0, -25);
		strip.gameObject.AddComponent<Camera>().orthographicSize = 6.5f;
		GameObject skip = Objekat("Skip");
		strip.SkipDugme = Dugme("DugmeSkip", skip, 0, 0, 0, 1.5f);
		Dugme("Ostalo", null, 0, 0, 0, 40);
		XMLParserStrip tekstovi = Objekat("XMLParserStrip").AddComponent<XMLParserStrip>();
		tekstovi.Tekstovi = Tekstovi(tekstovi.gameObject, 13);
	}

	/// <summary>The preloader: its camera loads the gameplay scene.</summary>
	public static void Preloader()
	{
		Kamera().gameObject.AddComponent<PreloaderKamera>();
	}
}
