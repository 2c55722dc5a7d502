/*
 * Tests the Komunikacija object that links the game with the native activity. Requests reach it by
 * SendMessage and appear in Host.ActivityCalls, and answers come back as string messages. Each
 * reward request in Zahtevi is matched by index with its zone in Zone and its slot in Imovina, so
 * the three arrays must stay in the same order. A reward is checked by taking an Imovina snapshot
 * before the request and then having SamoJedno require that exactly one slot grew by one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KomunikacijaTestovi : Osnova
{
	// Each reward request with its AdColony zone, in the order of Imovina.
	static readonly string[] Zahtevi = { "GetMore", "KupiBooster1", "KupiBooster2", "KupiBooster3", "KupiStivena" };
	static readonly string[] Zone = { "YOUR_ZONE_ID_LIVES", "YOUR_ZONE_ID_BOOSTER1", "YOUR_ZONE_ID_BOOSTER2",
		"YOUR_ZONE_ID_BOOSTER3", "YOUR_ZONE_ID_CHARACTER" };

	/// <summary>
	/// The object is looked up by name on every access, so it is found again in each newly built
	/// scene, including after Host.Reset.
	/// </summary>
	internal static Komunikacija M { get { return GameObject.Find("Komunikacija").GetComponent<Komunikacija>(); } }

	/// <summary>A request as the scripts send it to the object named Komunikacija.</summary>
	static void Zahtev(string metod, object arg = null)
	{
		// With no argument the one-parameter SendMessage is used, which reaches methods that take
		// no parameter.
		if (arg == null) GameObject.Find("Komunikacija").SendMessage(metod);
		else GameObject.Find("Komunikacija").SendMessage(metod, arg);
	}

	/// <summary>The Java side's answer: always a string, as UnitySendMessage delivers it.</summary>
	static void Odgovor(string metod, string arg = "") { GameObject.Find("Komunikacija").SendMessage(metod, arg); }

	/// <summary>
	/// Turns each activity call into Key(args joined by commas), for example
	/// "PushNotification(51)"; a call with no arguments gives "Name()".
	/// </summary>
	static string[] Pozivi() { return Host.ActivityCalls.Select(p => p.Key + "(" + string.Join(",", p.Value) + ")").ToArray(); }

	/// <summary>What a reward can give: lives, the three boosters, Stiven.</summary>
	static int[] Imovina()
	{
		return new int[] { PlayerPrefs.GetInt("BrojZivota"), PlayerPrefs.GetInt("booster1"), PlayerPrefs.GetInt("booster2"),
			PlayerPrefs.GetInt("booster3"), PlayerPrefs.HasKey("StivenKupljen") ? 1 : 0 };
	}

	/// <summary>
	/// Compares the current Imovina with the snapshot pre: slot koje must be one higher and every
	/// other slot the same. For example, pre {5,4,4,4,0} with koje 2 needs {5,4,5,4,0}.
	/// </summary>
	static void SamoJedno(int[] pre, int koje)
	{
		int[] posle = Imovina();
		for (int j = 0; j < pre.Length; j++) Assert.Equal(pre[j] + (j == koje ? 1 : 0), posle[j]);
	}

	/// <summary>The menu at the pre-level screen (Play, level 1, Brus), where boosters and lives are asked for.</summary>
	static void MeniZaNagrade(bool online)
	{
		// Taps through to the pre-level screen with level 1 and Brus; answering "da" to Online
		// marks the game as online so rewards can be given.
		MeniTestovi.DoPrvogLika("Level1");
		MeniScena.Tapni("BrusDugme");
		if (online) Odgovor("Online", "da");
	}

	/// <summary>Back to the character picker and a tap on the locked Stiven: his dialog, where he is asked for.</summary>
	static void DoStivena()
	{
		MeniScena.Tapni("BackDugme");
		MeniScena.Tapni("StivenDugme");
	}

	// B1
	[Fact]
	public void ZahteviStizuDoAktivnostiSaArgumentima()
	{
		MeniTestovi.Izgradi();
		Zahtev("FacebookScore", 1500);
		Zahtev("FacebookLike");
		Zahtev("AskFriends");
		Zahtev("LeaderBoard");
		Zahtev("PublishScore", "900");
		Zahtev("SacuvajNaCloud", "7");
		Zahtev("Tweet");
		Zahtev("MoreApps");
		Zahtev("Rate");
		Zahtev("ObustaviReklame");
		Zahtev("ProveriOnline");
		Zahtev("UpaliNotifikacije");
		Zahtev("FlurryEventPoceoNivo", 3);
		Zahtev("FlurryEventZavrsioNivo", 3);
		Zahtev("ProcitajJezikSistema");
		// Some requests arrive under other names: FacebookScore becomes FacebookSignIn,
		// LeaderBoard becomes Leaderboard, UpaliNotifikacije becomes PushNotification(51) and
		// ProcitajJezikSistema becomes KojiJezikEclipse. Numbers and strings arrive the same way,
		// as text.
		Assert.Equal(new[] { "FacebookSignIn(1500)", "FacebookLike()", "AskFriends()", "Leaderboard()", "PublishScore(900)",
			"SacuvajNaCloud(7)", "Tweet()", "MoreApps()", "Rate()", "ObustaviReklame()", "ProveriOnline()", "PushNotification(51)",
			"FlurryEventPoceoNivo(3)", "FlurryEventZavrsioNivo(3)", "KojiJezikEclipse()" }, Pozivi());
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void PrijavaJePrekidacAOdjavaPrvoBriseLokalnoStanje()
	{
		MeniTestovi.Izgradi();
		Ekran1 e1 = M.PrviEkran.GetComponent<Ekran1>();
		Zahtev("UlogujSeNaFace");
		Zahtev("UlogujSeNaGoogle");
		Odgovor("UlogovaoSeNaFacebook");
		Odgovor("UlogovaoSeNaGoogle");
		Assert.False(e1.FacebookDugme.activeSelf);
		Assert.False(e1.GoogleDugme.activeSelf);
		// Signing out needs no answer: the buttons come back at once.
		Zahtev("UlogujSeNaFace");
		Zahtev("UlogujSeNaGoogle");
		Assert.True(e1.FacebookDugme.activeSelf);
		Assert.True(e1.GoogleDugme.activeSelf);
		Assert.False(PlayerPrefs.HasKey("FacebookLoged") || PlayerPrefs.HasKey("GoogleLogovan"));
		Assert.Equal(new[] { "FacebookSignIn(-1)", "GooglePlusSignIn()", "SacuvajNaCloud(0)", "FacebookSignOut(-1)",
			"GooglePlusSignOut()" }, Pozivi());
	}

	[Fact]
	public void ReklameBranePauzuDokSeIgracNeVratiPlusSekund()
	{
		MeniTestovi.Izgradi();
		Zahtev("Reklame", "napocetku");
		// A Reklame request blocks player pause first and then shows the ad.
		Assert.Equal(new[] { "ZabraniPauzuPlejera()", "Reklame(napocetku)" }, Pozivi());
		Odgovor("VracaSeUAktivnost");
		Host.Run(0.5f);
		Odgovor("VracaSeUAktivnost");
		// The second return, 0.5 s in, neither restarts the 1 s wait nor adds a call: at 0.9 s
		// there are still two calls, by 1.1 s DozvoliPauzuPlejera has arrived, and 2 s later there
		// are still three.
		Host.Run(0.4f);
		Assert.Equal(2, Host.ActivityCalls.Count);
		Host.Run(0.2f);
		Assert.Equal("DozvoliPauzuPlejera()", Pozivi().Last());
		Host.Run(2);
		Assert.Equal(3, Host.ActivityCalls.Count);
		// A return after the earlier wait has run out starts a new one, which adds a fourth call
		// within 1.1 s.
		Odgovor("VracaSeUAktivnost");
		Host.Run(1.1f);
		Assert.Equal(4, Host.ActivityCalls.Count);
	}

	[Fact]
	public void NotifikacijeSeMenjajuSamoSaSacuvanimIzborom()
	{
		MeniTestovi.Izgradi();
		Zahtev("UkljuciNotifikacije");
		PlayerPrefs.SetString("notification", "on");
		Zahtev("UkljuciNotifikacije");
		PlayerPrefs.SetString("notification", "off");
		Zahtev("UkljuciNotifikacije");
		// With no saved choice the request sends nothing; "on" sends NotificationsOn and "off"
		// sends NotificationsOff.
		Assert.Equal(new[] { "NotificationsOn()", "NotificationsOff()" }, Pozivi());
	}

	// B2
	[Fact]
	public void KupljenZivotSeVidiNaSrcu()
	{
		MeniTestovi.Izgradi();
		TextMesh srce = M.PrviEkran.GetComponent<Ekran1>().ZivotiSrce;
		// The game starts with five lives; KupioZivote adds one, and the heart shows 6.
		Assert.Equal("5", srce.text);
		Odgovor("KupioZivote");
		Assert.Equal(6, PlayerPrefs.GetInt("BrojZivota"));
		Assert.Equal("6", srce.text);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void SvakaKupovinaIVunglaOblikDajuPoJednoIOsvezavajuEkrane()
	{
		MeniZaNagrade(false);
		Ekran4 e4 = MeniScena.E4;
		// The start is 5 lives, 4 of each booster and no Stiven. Each of the eight answers adds
		// one, so each booster reaches 6, and KupioZivotV with DobioZivotSaFacea bring lives to 7.
		Assert.Equal(new[] { 5, 4, 4, 4, 0 }, Imovina());
		foreach (string kupio in new string[] { "KupioBooster1", "KupioB1V", "KupioBooster2", "KupioB2V", "KupioBooster3",
			"KupioB3V", "KupioZivotV", "DobioZivotSaFacea" })
			Odgovor(kupio);
		Assert.Equal(new[] { "6", "6", "6", "7" }, new[] { e4.TextBooster1.text, e4.TextBooster2.text, e4.TextBooster3.text,
			e4.ZivotiSrce.text });
		DoStivena();
		// KupioStivena is answered from Stiven's dialog; it sets StivenKupljen, shows the unlocked
		// screen and closes the locked one.
		Odgovor("KupioStivena");
		Assert.Equal(new[] { 7, 6, 6, 6, 1 }, Imovina());
		EkranZaOtkljucavanjeStivena st = MeniScena.E3.EkranZaStivena.GetComponent<EkranZaOtkljucavanjeStivena>();
		Assert.True(st.EkranzaOtkljucanogStivena.activeInHierarchy);
		Assert.False(st.gameObject.activeSelf);
		// A revive means nothing in the menu.
		Odgovor("KupioOzivi");
		Odgovor("OtkazaoOzivi");
		Assert.Equal(0, Host.ErrorCount);
		Assert.Empty(Host.ActivityCalls);
	}

	[Fact]
	public void OtkljucaniNivoiIOblakOsvezavajuBiracNivoa()
	{
		// With OtkljucanoDo at 2, icon 3 in the level picker is grey.
		PlayerPrefs.SetInt("OtkljucanoDo", 2);
		MeniTestovi.Izgradi();
		MeniScena.Tapni("Play");
		Ekran2 e2 = M.DrugiEkran.GetComponent<Ekran2>();
		Color siva = new Color(0.2f, 0.2f, 0.2f, 1);
		Assert.Equal(siva, e2.SliciceNivoi[3].renderer.material.color);
		Odgovor("OtkljucaoSveNivoe");
		// OtkljucaoSveNivoe saves 11: icons 0 to 10 turn white and icon 11 stays grey.
		Assert.Equal(11, PlayerPrefs.GetInt("OtkljucanoDo"));
		for (int i = 0; i < 11; i++) Assert.Equal(new Color(1, 1, 1, 1), e2.SliciceNivoi[i].renderer.material.color);
		Assert.Equal(siva, e2.SliciceNivoi[11].renderer.material.color);
		Odgovor("CloudSaveVraca", "8");
		// The cloud's 8 replaces the 11. The pulse moves to level 8, icon 9 turns grey again and
		// Levels scrolls to x -24.
		Assert.Equal(8, PlayerPrefs.GetInt("OtkljucanoDo"));
		Assert.True(e2.Nivoi[8].animation.IsPlaying("playpulse"));
		Assert.False(e2.Nivoi[2].animation.IsPlaying("playpulse"));
		Assert.Equal(siva, e2.SliciceNivoi[9].renderer.material.color);
		Assert.Equal(-24, e2.Levels.transform.position.x);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void PrijavaIOdjavaPomerajuDugmadGlavnogEkranaIVracajuNatpise()
	{
		// The labels are the words the menu's parser saves from the language file.
		MeniTestovi.Izgradi();
		MeniScena.Tapni("Settings");
		Ekran1 e1 = M.PrviEkran.GetComponent<Ekran1>();
		Settings s = M.SettingsEkran.GetComponent<Settings>();
		Odgovor("UlogovaoSeNaFacebook");
		Odgovor("UlogovaoSeNaGoogle");
		Assert.False(e1.FacebookDugme.activeSelf || e1.GoogleDugme.activeSelf);
		// Once signed in on both, the Facebook and Google buttons hide and DugmiciTriKomada sits
		// at local zero; the sign-out answers bring the buttons back with the sign-in labels and
		// clear GoogleLoged.
		Assert.Equal(Vector3.zero, e1.DugmiciTriKomada.transform.localPosition);
		Odgovor("IzlogovaoSeNaFacebook");
		Odgovor("IzlogovaoSeNaGoogle");
		Assert.True(e1.FacebookDugme.activeSelf && e1.GoogleDugme.activeSelf);
		Assert.Equal(new[] { "Log in with Facebook", "Sign in with Google" }, new[] { s.facebookTekst.text, s.googleTekst.text });
		Assert.False(Komunikacija.GoogleLoged);

		Assert.Equal(0, Host.ErrorCount);
	}

	// The revive answers in the level: KrajTestovi.OtkazanoOzivljavanjeOdbrojavaDoSmrti.
	[Fact]
	public void UIgriPrijavaStizeDoPodesavanja()
	{
		// "FB out" is saved before the level is built, and it is the label the in-game settings
		// show once Facebook answers that it is signed in.
		PlayerPrefs.SetString("FacebookTekstSignOut", "FB out");
		Glavna2.Napravi(3);
		// Building level 3 on its own reports only FlurryEventPoceoNivo(3).
		Assert.Equal(new[] { "FlurryEventPoceoNivo(3)" }, Pozivi());
		MeniScena.Tapni("PauzaDugme6");
		MeniScena.Tapni("SettingsDugme");
		Odgovor("UlogovaoSeNaFacebook");
		Assert.Equal("FB out", M.SettingsEkran.GetComponent<Settings>().facebookTekst.text);
		Assert.Equal(0, Host.ErrorCount);
	}

	// B3
	[Fact]
	public void VideoZaZivotSaAdColonyDajeZivot()
	{
		MeniTestovi.Izgradi();
		// ProveriOnline followed by the "da" answer marks the game online; with an ad queued in
		// the lives zone, GetMore raises lives from 5 to 6.
		Zahtev("ProveriOnline");
		Odgovor("Online", "da");
		AdColony.DodajOglas("YOUR_ZONE_ID_LIVES");
		Zahtev("GetMore", 1);
		Assert.Equal(6, PlayerPrefs.GetInt("BrojZivota"));
		Assert.Equal("6", M.PrviEkran.GetComponent<Ekran1>().ZivotiSrce.text);
	}

	[Fact]
	public void BezVezeDijalogNijeOnlineINikakvaNagrada()
	{
		// Offline, every request opens EkranNijeOnline and gives nothing, even with ads queued.
		// The dialog is hidden after each request so the next check sees it open again.
		MeniZaNagrade(false);
		AdColony.DodajOglas(Zone[0]);
		ApplifierImpactMobile.DodajOglas();
		int[] pre = Imovina();
		foreach (string z in Zahtevi)
		{
			Zahtev(z, 1);
			Assert.True(M.EkranNijeOnline.activeSelf);
			M.EkranNijeOnline.SetActive(false);
		}
		Assert.Equal(pre, Imovina());
		Host.Run(1.1f);
		// After 1.1 s the only call is DozvoliPauzuPlejera.
		Assert.Equal(new[] { "DozvoliPauzuPlejera()" }, Pozivi());

		// Only "da" and "ne" change the state.
		Odgovor("Online", "da");
		// "nesto" leaves the "da" state in place, so GetMore gives a life; "ne" brings the dialog
		// back.
		Odgovor("Online", "nesto");
		Zahtev("GetMore", 1);
		SamoJedno(pre, 0);
		Odgovor("Online", "ne");
		Zahtev("GetMore", 1);
		Assert.True(M.EkranNijeOnline.activeSelf);
	}

	[Fact]
	public void AdColonyDajeNagraduSvojeZoneAPrekinutVideoVracaUIgru()
	{
		MeniZaNagrade(true);
		for (int i = 0; i < Zahtevi.Length; i++)
		{
			// Stiven's request is made from his dialog, so the picker is opened before the last
			// request.
			if (Zahtevi[i] == "KupiStivena") DoStivena();
			int[] pre = Imovina();
			AdColony.DodajOglas(Zone[i]);
			Zahtev(Zahtevi[i], 1);
			SamoJedno(pre, i);
		}
		int[] sad = Imovina();
		// A skipped AdColony video gives nothing and sends no call at once; 1.1 s later, pause is
		// allowed again.
		AdColony.PreskociVideo = true;
		AdColony.DodajOglas(Zone[0]);
		Zahtev("GetMore", 1);
		Assert.Equal(sad, Imovina());
		Assert.Empty(Host.ActivityCalls);
		Host.Run(1.1f);
		Assert.Equal(new[] { "DozvoliPauzuPlejera()" }, Pozivi());
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void BezAdColonyImpactDajeNagraduSvogKljucaAPreskocenNista()
	{
		MeniZaNagrade(true);
		int[] pre = Imovina();
		// With no AdColony ad queued, Impact serves the requests: skipped videos give nothing and
		// finished ones give the matching slot.
		ApplifierImpactMobile.PreskociVideo = true;
		foreach (string z in Zahtevi)
		{
			ApplifierImpactMobile.DodajOglas();
			Zahtev(z, 1);
		}
		Assert.Equal(pre, Imovina());
		ApplifierImpactMobile.PreskociVideo = false;
		for (int i = 0; i < Zahtevi.Length; i++)
		{
			if (Zahtevi[i] == "KupiStivena") DoStivena();
			pre = Imovina();
			ApplifierImpactMobile.DodajOglas();
			Zahtev(Zahtevi[i], 1);
			SamoJedno(pre, i);
		}
		Assert.Empty(Host.ActivityCalls);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void BezImpactaUMenijuVunglaAUIgriPovratakUIgru()
	{
		MeniZaNagrade(true);
		int[] pre = Imovina();
		// With no ad from either service, each request in the menu asks for Vungla with its own
		// key and gives nothing yet.
		foreach (string z in Zahtevi) Zahtev(z, 1);
		Assert.Equal(new[] { "PustiVunglu(zivot)", "PustiVunglu(b1)", "PustiVunglu(b2)", "PustiVunglu(b3)", "PustiVunglu(Stiven)" },
			Pozivi());
		Assert.Equal(pre, Imovina());
		Odgovor("NemaNiVungla");
		// Both no-ad answers open EkranNemaVideoOglasa.
		Assert.True(M.EkranNemaVideoOglasa.activeSelf);
		M.EkranNemaVideoOglasa.SetActive(false);
		Odgovor("VunglaNemaOglase");
		Assert.True(M.EkranNemaVideoOglasa.activeSelf);
		Assert.Equal(pre, Imovina());

		// The level opened on its own has no AdColony object (the menu's stays on load): the requests come as
		// the AdColony object sends them when it has no ad.
		Host.Reset();
		Host.Echo(false);
		Glavna2.Napravi();
		Odgovor("Online", "da");
		foreach (string z in Zahtevi) Zahtev(z, 2);
		Host.Run(1.1f);
		// The door opens at 1 s and stops the ads.
		Assert.Equal(new[] { "FlurryEventPoceoNivo(1)", "ObustaviReklame()", "DozvoliPauzuPlejera()" }, Pozivi());
		// After the reset, all five slots are 0 and none of the level's requests added to any of
		// them.
		Assert.Equal(new int[5], Imovina());
		Assert.Equal(0, Host.ErrorCount);
	}

	// B4
	// On a first launch the logo's Komunikacija keeps the system language for the comic strip's texts.
	[Fact]
	public void RezervnaKomunikacionaPamtiJezikSistemaZaStrip()
	{
		// Level 1 is bound to Scena.Strip, so when the logo loads it after 7 s, the strip is built
		// and its parser reads the saved language.
		Host.OnLevel(1, Scena.Strip);
		Host.Build(Scena.Logo);
		Odgovor("JezikIzSistemaJe", "arapski");
		Assert.Equal("arapski", PlayerPrefs.GetString("JezikIzSistemaJe"));
		Host.Run(7);
		Host.Frame();
		Assert.Equal(1, Host.LoadedLevel);
		Assert.Equal("16 ikspara", GameObject.Find("XMLParserStrip").GetComponent<XMLParserStrip>().Tekstovi[0].text);
		Assert.Equal("leveL", PlayerPrefs.GetString("LevelTekst"));
	}
}
