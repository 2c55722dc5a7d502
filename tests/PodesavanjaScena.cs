// The objects the settings, language, credits and sign-in screens need, named as the scripts look them up.
using UnityEngine;

public static class PodesavanjaScena
{
	public static AudioSource[] Izvori(GameObject roditelj, int broj)
	{
		AudioSource[] izvori = new AudioSource[broj];
		for (int i = 0; i < broj; i++) izvori[i] = Scena.Objekat("Zvuk" + i, roditelj).AddComponent<AudioSource>();
		return izvori;
	}

	public static TextMesh[] Tekstovi(GameObject roditelj, int broj)
	{
		TextMesh[] tekstovi = new TextMesh[broj];
		for (int i = 0; i < broj; i++) tekstovi[i] = Scena.Objekat("Tekst" + i, roditelj).AddComponent<TextMesh>();
		return tekstovi;
	}

	public static Komunikacija Most(bool prvaScena)
	{
		Komunikacija k = Scena.Skripta<Komunikacija>("Komunikacija");
		k.PrvaScena = prvaScena;
		return k;
	}

	public static ZvuciPrviMeni Zvuci()
	{
		ZvuciPrviMeni z = Scena.Skripta<ZvuciPrviMeni>("Zvuci");
		z.ZvuciSvi = Izvori(z.gameObject, 4);
		return z;
	}

	/// <summary>The settings panel: its buttons in a row, the slider at its "on" end (left) as in the scene;
	/// the Language button shows the flag.</summary>
	public static Settings Podesavanja(Komunikacija k, bool prvaScena, GameObject zvuciHolder, AudioSource[] zvuci)
	{
		Settings s = Scena.Objekat("Settings").AddComponent<Settings>();
		string[] dugmad = { "BackDugme", "FacebookSet", "Google+Set", "Language", "Music", "Sounds", "Vibration" };
		for (int i = 0; i < dugmad.Length; i++) Scena.Dugme(dugmad[i], s.gameObject, -9 + 3 * i, 5);
		s.JeziciDugme = s.transform.GetChild(3).gameObject;
		s.Slider = Scena.Dugme("Slider", s.gameObject, -0.84f, 3.5f);
		s.prvaScena = prvaScena;
		s.ZvuciHolder = zvuciHolder;
		s.Zvuci = zvuci;
		k.SettingsEkran = s.gameObject;
		return Scena.Popuni(s);
	}

	/// <summary>The menu scene's part for settings: the bridge, the menu sounds, the texts' parser, the settings
	/// panel (closed, as Ekran1 opens it) and the language picker (closed) with its 16 flags.</summary>
	public static Settings Meni()
	{
		Host.Level(2);
		Settings s = null;
		Host.Build(() =>
		{
			Scena.Kamera();
			Komunikacija k = Most(true);
			ZvuciPrviMeni z = Zvuci();
			XMLParser x = Scena.Objekat("XMLParser").AddComponent<XMLParser>();
			x.Tekstovi = Tekstovi(x.gameObject, 57);
			s = Podesavanja(k, true, null, z.ZvuciSvi);
			JeziciEkran j = Scena.Objekat("JeziciEkran").AddComponent<JeziciEkran>();
			for (int i = 0; i < 16; i++) Scena.Dugme("Zastavica" + (i + 1), j.gameObject, -9 + 2.5f * (i % 8), 1 - 3 * (i / 8));
			Scena.Dugme("BackDugmeJezici", j.gameObject, 9, -5);
			j.ZvukGame = z.gameObject;
			j.JeziciDugme = s.JeziciDugme;
			Scena.Popuni(j);
			s.JezikEkran = j.gameObject;
			j.gameObject.SetActive(false);
			s.gameObject.SetActive(false);
		});
		return s;
	}

	/// <summary>The sign-in prompts and the leaderboard screen (all closed), each with LogInDugme and BackDugme,
	/// wired to the bridge and to the main screen (a plain closed object).</summary>
	public static Komunikacija Prijave()
	{
		Host.Level(2);
		Komunikacija k = null;
		Host.Build(() =>
		{
			Scena.Kamera();
			k = Most(true);
			GameObject zvuk = Zvuci().gameObject;
			k.PrviEkran = Scena.Objekat("PrviEkran", null, false);
			FacebookEkran f = Ekran<FacebookEkran>("FacebookEkran");
			GoogleEkran g = Ekran<GoogleEkran>("GoogleEkran");
			LeaderBoardEkran l = Ekran<LeaderBoardEkran>("LeaderBoardEkran");
			f.ZvukGame = g.ZvukGame = l.ZvukGame = zvuk;
			f.PrviEkran = g.PrviEkran = l.Ekran1 = k.PrviEkran;
			f.GoogleEkran = g.gameObject;
			l.KomunikacijaGame = k.gameObject;
			k.FacebookEkran = f.gameObject;
			k.GoogleEkran = g.gameObject;
			k.LeaderBoardEkran = l.gameObject;
		});
		return k;
	}

	static T Ekran<T>(string ime) where T : MonoBehaviour, new()
	{
		T e = Scena.Objekat(ime).AddComponent<T>();
		Scena.Dugme("LogInDugme", e.gameObject, 0, 0);
		Scena.Dugme("BackDugme", e.gameObject, -9, 5);
		e.gameObject.SetActive(false);
		return e;
	}
}
