// The menu scene (PrvaScena): the bridge, the menu sounds and music, the start-up routing with the main screen and
// what it opens (settings, languages, credits, sign-in prompts, leaderboard), the level picker, the character
// picker with the Stiven dialogs, the pre-level screen with its dialogs, the info dialogs' scripts, the lives timer
// and the AdColony object. Each button is a collider named as the scripts compare it; only one screen shows at a
// time, so rows repeat, and what opens over a screen stands in front of it.
using System;
using UnityEngine;

public static class MeniScena
{
	public static GlavnaPrviMeni Meni;
	public static Ekran1 E1;
	public static Ekran2 E2;
	public static Ekran3 E3;
	public static Ekran4 E4;
	public static TimeSkripta Vreme;
	public static ZvuciPrviMeni Zvuk;

	/// <summary>The level's builder: the screens the start-up routing opens stand hidden at the root.</summary>
	public static void Gradi()
	{
		Scena.Kamera();
		Komunikacija komunikacija = Scena.Skripta<Komunikacija>("Komunikacija", null, false);
		komunikacija.PrvaScena = true;
		Zvuk = Scena.Skripta<ZvuciPrviMeni>("Zvuci");
		Meni = Scena.Skripta<GlavnaPrviMeni>("GlavnaPrviMeni", null, false);
		E1 = Scena.Skripta<Ekran1>("PrviEkran", null, false);
		Meni.PrviEkran = E1.gameObject;
		Scena.Popuni(Meni);
		Sakrij(Meni.PrviEkran, Meni.DrugiEkran, Meni.TreciEkran, Meni.CetvrtiEkran, Meni.FacebookEkran, Meni.GoogleEkran,
			Meni.JeziciEkran);
		GameObject zvuk = Zvuk.gameObject, kom = komunikacija.gameObject;
		E1.ZvukGame = zvuk;
		E1.KomunikacijaGame = kom;
		E1.DrugiEkran = Meni.DrugiEkran;
		Scena.Popuni(E1);
		Sakrij(E1.SettingsEkran, E1.LeaderBoardEkran, E1.CreditsEkran, E1.EkranGledajVideoDaDobijesZivot,
			E1.EkranNemaVideoOglasa, E1.EkranNijeOnline);
		komunikacija.PrviEkran = E1.gameObject;
		komunikacija.DrugiEkran = Meni.DrugiEkran;
		komunikacija.FacebookEkran = Meni.FacebookEkran;
		komunikacija.GoogleEkran = Meni.GoogleEkran;
		komunikacija.SettingsEkran = E1.SettingsEkran;
		komunikacija.LeaderBoardEkran = E1.LeaderBoardEkran;
		komunikacija.EkranNemaVideoOglasa = E1.EkranNemaVideoOglasa;
		komunikacija.EkranNijeOnline = E1.EkranNijeOnline;
		komunikacija.TimeGame = Scena.Objekat("TimeGame");
		Dugme(E1.PlayDugme, "Play", 0, 2);
		Dugme(E1.FacebookDugme, "Facebook", 0, 0);
		Dugme(E1.GoogleDugme, "Google+", 0, 0);
		Red(Meni.PrviEkran, 4, "Settings", "MoreGames", "Leaderboard", "Credits", "Srce");
		Ekrani1(zvuk, kom);
		Skripta<EkranGledajVideoDaDobijesZivot>(E1.EkranGledajVideoDaDobijesZivot, -3, "OKEkranGledajVideoDaDobijesZivot",
			"SlicicaSrculencaDugme", "UgasiDijalogEkranGledajVideoDaDobijesZivot");
		Skripta<EkranNemaVideoOglasa>(E1.EkranNemaVideoOglasa, -4.5f, "OKEkranNemaVideoOglasa", "UgasiDijalogEkranNemaVideoOglasa");
		Skripta<EkranNijeOnline>(E1.EkranNijeOnline, -6, "OKEkranNijeOnline", "UgasiDijalogEkranNijeOnline");

		E2 = Meni.DrugiEkran.AddComponent<Ekran2>();
		E2.PrviEkran = Meni.PrviEkran;
		E2.TreciEkran = Meni.TreciEkran;
		E2.LevoGranica = -24;
		E2.Levels = Scena.Objekat("Levels", Meni.DrugiEkran);
		E2.Levels.transform.position = new Vector3(0, -0.73f, 0);
		E2.Nivoi = new GameObject[12];
		E2.SliciceNivoi = new GameObject[12];
		E2.CheckCmarCi = new GameObject[11];
		for (int i = 0; i < 12; i++)
		{
			E2.Nivoi[i] = Scena.Dugme("Level" + (i + 1), E2.Levels, -7.5f + 3 * (i % 6) + (i < 6 ? 0 : 24), -0.73f, 0, 2);
			E2.SliciceNivoi[i] = Scena.Objekat("Slicica", E2.Nivoi[i]);
			if (i < 11) E2.CheckCmarCi[i] = Scena.Objekat("Check", E2.Nivoi[i], false);
		}
		Red(Meni.DrugiEkran, 4, "BackDugme", "StrelicaLevo", "StrelicaDesno");
		Ekran(E2, zvuk, kom);

		E3 = Meni.TreciEkran.AddComponent<Ekran3>();
		E3.DrugiEkran = Meni.DrugiEkran;
		E3.CetvrtiEkran = Meni.CetvrtiEkran;
		EkranZaOtkljucavanjeStivena zakljucan = Scena.Skripta<EkranZaOtkljucavanjeStivena>("EkranZaStivenaLocked", null, false);
		E3.EkranZaStivena = zakljucan.gameObject;
		zakljucan.Ekran3 = Meni.TreciEkran;
		zakljucan.ZvukGame = zvuk;
		zakljucan.KomunikacijaGame = kom;
		zakljucan.XDugme = Scena.Dugme("xDugme", zakljucan.gameObject, -7.5f, 1.5f).transform;
		OtkljucanStevaPrvaScena otkljucan = Skripta<OtkljucanStevaPrvaScena>(Scena.Objekat("EkranZaStivenaUnlocked"), 1.5f,
			"xDugmeStiven", "OKEkranZaStivenaUnlocked");
		otkljucan.Ekran3 = Meni.TreciEkran;
		otkljucan.ZvukGame = zvuk;
		zakljucan.EkranzaOtkljucanogStivena = otkljucan.gameObject;
		Scena.Popuni(zakljucan);
		Dugme(zakljucan.UnlockNowDugme, "UnlockNowDugme", -10, 1.5f);
		Scena.Dugme("OKDugmeStivenLocked", zakljucan.gameObject, -5, 1.5f);
		zakljucan.gameObject.SetActive(false);
		Red(Meni.TreciEkran, 4, "BackDugme", "BrusDugme", "StivenDugme");
		Ekran(E3, zvuk, kom);
		E3.OtkljucanoTekst.SetActive(false);

		Meni.CetvrtiEkran.name = "Ekran4";
		E4 = Meni.CetvrtiEkran.AddComponent<Ekran4>();
		E4.TreciEkran = Meni.TreciEkran;
		GameObject pred = Scena.Objekat("EkranPredReklame", null, false);
		E4.EkranPredReklame = pred;
		E4.SlicicaBoosterHealth = Scena.Objekat("SlicicaBoosterHealth", pred);
		E4.SlicicaBoosterStit = Scena.Objekat("SlicicaBoosterStit", pred);
		E4.SlicicaBoosterMacevi = Scena.Objekat("SlicicaBoosterMacevi", pred);
		Red(pred, 1.5f, "UgasiDijalogDugme", "OKEkranPredReklameDugme", "BoosterZaVideoSlicica1", "BoosterZaVideoSlicica2", "BoosterZaVideoSlicica3");
		NoMoreLivesEkran nema = Skripta<NoMoreLivesEkran>(Scena.Objekat("NoMoreEkran"), 1.5f, "AskFriendsDugme", "GetMoreDugme", "xDugme");
		E4.NoMoreEkran = nema.gameObject;
		SkriptaZaNagradniBooster nagrada = Skripta<SkriptaZaNagradniBooster>(Scena.Objekat("NagradniEkranZaBoostere"), 1.5f,
			"xDugmeNagradniBooster", "OKEkranNagradniBooster");
		nagrada.Ekran4 = Meni.CetvrtiEkran;
		nagrada.ZvukGame = zvuk;
		nagrada.NoMoreEkran = nema.gameObject;
		Scena.Popuni(nagrada);
		E4.NagradniEkranZaBoostere = nagrada.gameObject;
		Red(Meni.CetvrtiEkran, 4, "BackDugme", "Booster1", "Booster2", "Booster3", "Srce");
		Ekran(E4, zvuk, kom);
		Dugme(E4.PlayDugme, "PlayFinal", 0, 0);
		E4.Vrata.SetActive(false);

		Vreme = komunikacija.TimeGame.AddComponent<TimeSkripta>();
		Vreme.Srce1 = E1.ZivotiSrce;
		Vreme.Srce2 = E2.ZivotiSrce;
		Vreme.Srce3 = E3.ZivotiSrce;
		Vreme.Srce4 = E4.ZivotiSrce;
		Scena.Popuni(Vreme);
		Scena.Skripta<AdColonyRenvoria>("AddColonyRenvoriaGame");
	}

	/// <summary>What the main screen and the start-up routing open over or instead of it: the settings with the
	/// language picker, the credits over the monster parade, the sign-in prompts and the leaderboard; beside them
	/// the menu music, the texts' parser and the materials.</summary>
	static void Ekrani1(GameObject zvuk, GameObject kom)
	{
		Meni.PozadinskaPrvi.gameObject.AddComponent<ZaPozadinskuMuzikuPrvaScena>();
		XMLParser parser = Scena.Objekat("XMLParser").AddComponent<XMLParser>();
		parser.Tekstovi = Scena.Tekstovi(parser.gameObject, 57);
		Scena.Materijali();

		Settings podesavanja = Scena.Podesavanja(E1.SettingsEkran, true, Zvuk.ZvuciSvi);
		podesavanja.Muzika = Meni.PozadinskaPrvi;
		podesavanja.JezikEkran = Meni.JeziciEkran;
		Scena.Popuni(podesavanja);
		JeziciEkran jezici = Meni.JeziciEkran.AddComponent<JeziciEkran>();
		for (int i = 0; i < 16; i++) Scena.Dugme("Zastavica" + (i + 1), Meni.JeziciEkran, -9 + 2.5f * (i % 8), 1 - 3 * (i / 8), -3);
		Scena.Dugme("BackDugmeJezici", Meni.JeziciEkran, 9, -5, -3);
		jezici.JeziciDugme = podesavanja.JeziciDugme;
		Ekran(jezici, zvuk, kom);

		EkranCredits krediti = E1.CreditsEkran.AddComponent<EkranCredits>();
		krediti.PrviEkran = E1.gameObject;
		krediti.BackDugme = Scena.Dugme("BackDugme", E1.CreditsEkran, -9, 5);
		krediti.MonsteriInterfejs = Scena.Skripta<MonsteriInterfejs>("MonsteriInterfejs").gameObject;
		Ekran(krediti, zvuk, kom);

		FacebookEkran facebook = Prijava<FacebookEkran>(Meni.FacebookEkran);
		GoogleEkran google = Prijava<GoogleEkran>(Meni.GoogleEkran);
		LeaderBoardEkran leaderboard = Prijava<LeaderBoardEkran>(E1.LeaderBoardEkran);
		facebook.GoogleEkran = Meni.GoogleEkran;
		facebook.PrviEkran = google.PrviEkran = leaderboard.Ekran1 = E1.gameObject;
		Ekran(facebook, zvuk, kom);
		Ekran(google, zvuk, kom);
		Ekran(leaderboard, zvuk, kom);
	}

	/// <summary>A sign-in prompt or the leaderboard: its script with LogInDugme and BackDugme.</summary>
	static T Prijava<T>(GameObject ekran) where T : MonoBehaviour, new()
	{
		Scena.Dugme("LogInDugme", ekran, 0, 0);
		Scena.Dugme("BackDugme", ekran, -9, 5);
		return ekran.AddComponent<T>();
	}

	/// <summary>A screen's shared parts: sounds, the bridge and the three info dialogs of the main screen.</summary>
	static void Ekran<T>(T s, GameObject zvuk, GameObject kom) where T : MonoBehaviour
	{
		foreach (string polje in new string[] { "ZvukGame", "KomunikacijaGame", "EkranGledajVideoDaDobijesZivot", "EkranNemaVideoOglasa", "EkranNijeOnline" })
		{
			System.Reflection.FieldInfo f = typeof(T).GetField(polje);
			GameObject go = polje == "ZvukGame" ? zvuk : polje == "KomunikacijaGame" ? kom : (GameObject)typeof(Ekran1).GetField(polje).GetValue(E1);
			if (f != null) f.SetValue(s, go);
		}
		Scena.Popuni(s);
	}

	/// <summary>A hidden dialog at the root with its script and a row of buttons.</summary>
	static T Skripta<T>(GameObject go, float y, params string[] dugmad) where T : MonoBehaviour, new()
	{
		go.transform.parent = null;
		T s = go.AddComponent<T>();
		Red(go, y, dugmad);
		go.SetActive(false);
		return s;
	}

	static void Red(GameObject roditelj, float y, params string[] imena)
	{
		for (int i = 0; i < imena.Length; i++) Scena.Dugme(imena[i], roditelj, -10 + 2.5f * i, y);
	}

	static void Dugme(GameObject go, string ime, float x, float y)
	{
		go.name = ime;
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider>();
	}

	/// <summary>A tap on the active button of that name, and a frame for what it opened to start.</summary>
	public static void Tapni(string ime)
	{
		GameObject go = GameObject.Find(ime);
		if (go == null) throw new InvalidOperationException("no active " + ime);
		Scena.Tapni(go);
		Host.Frame();
	}

	// Screens stand on their own in the scene, hidden until something opens them.
	static void Sakrij(params GameObject[] ekrani)
	{
		foreach (GameObject ekran in ekrani)
		{
			ekran.transform.parent = null;
			ekran.SetActive(false);
		}
	}
}
