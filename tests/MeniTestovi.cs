/*
 * Menu scene tests: Izgradi sets the host to level 2, builds MeniScena.Gradi and runs the first
 * frame, and each fact then taps buttons, sends bridge messages or moves the pointer. The facts
 * check which of six named screens is open, the PlayerPrefs written, the sounds played and the
 * activity calls recorded in order. Zivoti writes a lives count and a due time into prefs so the
 * timer starts from a known moment. Most facts end by asserting that Host.ErrorCount is 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MeniScena;

public class MeniTestovi : Osnova
{
	/// <summary>The menu scene built and its first frame run (the start-up routing).</summary>
	internal static void Izgradi()
	{
		Host.Level(2);
		Host.Build(MeniScena.Gradi);
		Host.Frame();
	}

	static void Taster()
	{
		// Only the key-up edge is sent, followed by a frame; the facts use this as the back key.
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
	}

	/// <summary>Lives as the timer keeps them: the count and the moment the next one is due.</summary>
	static void Zivoti(int broj, double zaSekundi)
	{
		// Early in a second, so the timer, which keeps whole seconds, reads it before the next one starts.
		while (System.DateTime.Now.Millisecond > 500) System.Threading.Thread.Sleep(10);
		// A negative zaSekundi puts the due time in the past, which the refill facts use.
		System.DateTime d = System.DateTime.Now.AddSeconds(zaSekundi);
		PlayerPrefs.SetInt("BrojZivota", broj);
		PlayerPrefs.SetInt("godina", d.Year);
		PlayerPrefs.SetInt("mesec", d.Month);
		PlayerPrefs.SetInt("dan", d.Day);
		PlayerPrefs.SetInt("sat", d.Hour);
		PlayerPrefs.SetInt("minut", d.Minute);
		PlayerPrefs.SetInt("sekunda", d.Second);
	}

	/// <summary>What the Java side answers, delivered to the bridge.</summary>
	static void Java(string poruka, string arg = "")
	{
		GameObject.Find("Komunikacija").SendMessage(poruka, arg);
	}

	/// <summary>
	/// Names only, in call order.
	/// </summary>
	static List<string> Pozivi() { return Host.ActivityCalls.Select(p => p.Key).ToList(); }

	static List<object> Argumenti(string poziv)
	{
		return Host.ActivityCalls.Where(p => p.Key == poziv).Select(p => p.Value.Length > 0 ? p.Value[0] : null).ToList();
	}

	static string[] Otvoreni()
	{
		// GameObject.Find skips inactive objects, so this lists the screens that are active, in
		// this fixed order.
		return new string[] { "PrviEkran", "DrugiEkran", "TreciEkran", "Ekran4", "FacebookEkran", "GoogleEkran" }
			.Where(ime => GameObject.Find(ime) != null).ToArray();
	}

	// M3
	[Fact]
	public void PrvoPaljenjePodrazumevanoGlavniEkranIReklamaJednom()
	{
		// On the first start UpaliReklame goes from 1 to 2 and one "napocetku" ad call is
		// recorded.
		PlayerPrefs.SetInt("UpaliReklame", 1);
		Izgradi();
		Host.Run(0.1f);
		Assert.Equal(new[] { "PrviEkran" }, Otvoreni());
		Assert.Equal(1, PlayerPrefs.GetInt("Vibration"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("PaljenjePoRedu"));
		Assert.Equal(2, PlayerPrefs.GetInt("UpaliReklame"));
		Assert.Equal(new object[] { "napocetku" }, Argumenti("Reklame"));

		// A pause and resume adds a "naonresume" ad. With FB at 1, the next resume adds no ad and
		// FB goes back to 0.
		Host.Pause(true);
		Host.Pause(false);
		Assert.Equal(new object[] { "napocetku", "naonresume" }, Argumenti("Reklame"));
		GlavnaPrviMeni.FB = 1;
		Host.Pause(false);
		Assert.Equal(2, Argumenti("Reklame").Count);
		Assert.Equal(0, GlavnaPrviMeni.FB);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Theory]
	[InlineData(1, false, false, "FacebookEkran", 6)]
	[InlineData(1, true, false, "GoogleEkran", 6)]
	[InlineData(1, true, true, "PrviEkran", 6)]
	[InlineData(2, false, false, "DrugiEkran", 5)]
	[InlineData(3, false, false, "Ekran4", 5)]
	public void PaljenjeBiraEkranISvakoSestoNudiPrijavu(int ucitajSta, bool face, bool google, string ekran, int paljenje)
	{
		// PaljenjePoRedu 5 becomes 6 on a start with UcitajSta 1. That start offers Facebook
		// sign-in first, then Google, and the main screen once both are logged in. Starts with
		// UcitajSta 2 or 3 open DrugiEkran or Ekran4 and leave the count at 5.
		PlayerPrefs.SetInt("PaljenjePoRedu", 5);
		if (face) PlayerPrefs.SetString("FacebookLoged", "a");
		if (google) PlayerPrefs.SetString("GoogleLogovan", "a");
		GlavnaPrviMeni.UcitajSta = ucitajSta;
		Izgradi();
		Assert.Equal(new[] { ekran }, Otvoreni());
		Assert.Equal(paljenje, PlayerPrefs.GetInt("PaljenjePoRedu"));
		Assert.Empty(Argumenti("Reklame"));
		Assert.Equal(0, Host.ErrorCount);
	}

	// M4
	[Fact]
	public void GlavniEkranZivotiDugmadIIzlazBezDijaloga()
	{
		Zivoti(3, 0);
		Izgradi();
		Assert.Equal("3", E1.ZivotiSrce.text);
		Tapni("MoreGames");
		Tapni("Facebook");
		Tapni("Google+");
		// The Google+ button is gone after its tap.
		Assert.Null(GameObject.Find("Google+"));
		Assert.Equal(new[] { "MoreApps", "FacebookSignIn", "GooglePlusSignIn" }, Pozivi());
		// Facebook sign-in from the menu passes -1, while the high-score screen passes the score.
		Assert.Equal(-1, Argumenti("FacebookSignIn")[0]);

		Tapni("Settings");
		Assert.True(E1.SettingsEkran.activeSelf);
		// The back key closes Settings instead of quitting.
		Taster();
		Assert.False(Host.QuitRequested);
		Assert.False(E1.SettingsEkran.activeSelf);
		Tapni("Srce");
		// Srce asks whether the device is online. After OK on the video dialog, the not-online
		// dialog shows. The first back closes it, and the second back, with nothing open, requests
		// a quit.
		Assert.Equal("ProveriOnline", Pozivi().Last());
		Tapni("OKEkranGledajVideoDaDobijesZivot");
		Assert.False(E1.EkranGledajVideoDaDobijesZivot.activeSelf);
		Assert.True(E1.EkranNijeOnline.activeSelf);
		Taster();
		Assert.False(Host.QuitRequested);
		Taster();
		Assert.True(Host.QuitRequested);

		Tapni("Credits");
		Assert.True(E1.CreditsEkran.activeSelf);
		// Credits hides the main screen's object; Back and then Play lead on to the level picker.
		Assert.False(E1.gameObject.activeSelf);
		Tapni("BackDugme");
		Tapni("Play");
		Assert.Equal(new[] { "DrugiEkran" }, Otvoreni());
		Assert.Equal(0, Host.ErrorCount);
	}

	[Theory]
	[InlineData(false, false, 7.25f)]
	[InlineData(true, false, 5f)]
	[InlineData(false, true, 5f)]
	[InlineData(true, true, 0f)]
	public void PrijavaRasporedjujeDugmadILeaderboard(bool face, bool google, float triKomada)
	{
		if (face) PlayerPrefs.SetString("FacebookLoged", "a");
		Izgradi();
		// Here Google sign-in arrives as a bridge message after the build, not as a pref.
		if (google) Java("UlogovaoSeNaGoogle");
		Assert.Equal(!face, E1.FacebookDugme.activeSelf);
		Assert.Equal(!google, E1.GoogleDugme.activeSelf);
		// The three-button row moves left as sign-in buttons hide: 7.25 with both shown, 5 with
		// one, 0 with none.
		Assert.Equal(triKomada, E1.DugmiciTriKomada.transform.localPosition.x);
		Tapni("Leaderboard");
		// Leaderboard calls out when signed in to Google. Otherwise it opens the local
		// LeaderBoardEkran and hides the main screen.
		Assert.Equal(google, Pozivi().Contains("Leaderboard"));
		Assert.Equal(!google, E1.LeaderBoardEkran.activeSelf);
		Assert.Equal(google, E1.gameObject.activeSelf);
	}

	/// <summary>
	/// One letter per level tile: x when the material's red channel is below 1, which these facts
	/// read as dimmed.
	/// </summary>
	static string Zatamnjeni() { return string.Concat(E2.SliciceNivoi.Select(n => n.renderer.material.color.r < 1 ? "x" : "o")); }

	internal static void DoPrvogLika(string nivo)
	{
		Izgradi();
		Tapni("Play");
		Tapni(nivo);
	}

	// M5
	[Fact]
	public void BiracNivoaPokazujeNapredakIKratakTapOtvaraNivo()
	{
		// With the unlock at 3, tiles 1 to 4 are in full colour and tile index 3, level 4, pulses.
		// The bests on levels 1 and 2 show their check marks.
		PlayerPrefs.SetInt("OtkljucanoDo", 3);
		PlayerPrefs.SetInt("highscoreNivo1", 900);
		PlayerPrefs.SetInt("highscoreNivo2", 900);
		Izgradi();
		Tapni("Play");
		Assert.Equal("ooooxxxxxxxx", Zatamnjeni());
		Assert.Equal("vv---------", string.Concat(E2.CheckCmarCi.Select(c => c.activeSelf ? "v" : "-")));
		Assert.True(E2.Nivoi[3].animation.IsPlaying("playpulse"));
		// Tapping the dimmed Level5 plays sound 2 and opens nothing.
		Tapni("Level5");
		Assert.Equal(1, Zvuk.ZvuciSvi[2].plays);
		// A 0.3 s press on Level4 is not taken as a tap, so the picker stays open.
		Vector3 p = Scena.NaEkranu(E2.Nivoi[3]);
		Host.PointerDown(p.x, p.y);
		Host.Run(0.3f);
		Host.PointerUp();
		Host.Frame();
		Assert.Equal(new[] { "DrugiEkran" }, Otvoreni());
		Tapni("Level4");
		Assert.Equal(4, PlayerPrefs.GetInt("nivo"));
		Assert.Equal(new[] { "TreciEkran" }, Otvoreni());
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void BiracNivoaPrevlacenjeIStreliceMenjajuStranu()
	{
		Izgradi();
		Tapni("Play");
		// World x 0 and −8 at y −4, turned into screen points for the drag.
		Vector3 a = Camera.main.WorldToScreenPoint(new Vector3(0, -4, 0)), b = Camera.main.WorldToScreenPoint(new Vector3(-8, -4, 0));
		Host.PointerDown(a.x, a.y);
		Host.Frame();
		Host.PointerMove(b.x, b.y);
		Host.Frame();
		// During the drag the page follows the pointer to within 3 decimals.
		Assert.Equal(-8, E2.Levels.transform.position.x, 3);
		Host.PointerUp();
		Host.Run(2);
		// On release it settles on the next page at −24, and the right-hand dot is shown at full
		// size.
		Assert.Equal(-24, E2.Levels.transform.position.x);
		Assert.Equal(Vector3.one, E2.TackicaDesno.localScale);
		Tapni("StrelicaLevo");
		Host.Run(3);
		Assert.Equal(0, E2.Levels.transform.position.x);
		Assert.Equal(Vector3.one, E2.TackicaLevo.localScale);
		Tapni("StrelicaDesno");
		Host.Run(3);
		Assert.Equal(-24, E2.Levels.transform.position.x);
	}

	[Theory]
	[InlineData(10, false, false)]
	[InlineData(10, true, true)]
	[InlineData(11, false, true)]
	public void DvanaestiNivoPosleJedanaestogIliBeskonacnog(int otkljucanoDo, bool beskonacni, bool otvara)
	{
		// With 10 unlocked, Level 12 opens when the endless mode is unlocked; 11 unlocked opens it
		// as well. Otherwise sound 2 plays and nivo reads 0.
		PlayerPrefs.SetInt("OtkljucanoDo", otkljucanoDo);
		if (beskonacni) PlayerPrefs.SetString("EndlessOtkljucan", "da");
		DoPrvogLika("Level12");
		Assert.Equal(otvara, E3.gameObject.activeSelf);
		Assert.Equal(otvara ? 12 : 0, PlayerPrefs.GetInt("nivo"));
		Assert.Equal(otvara ? 0 : 1, Zvuk.ZvuciSvi[2].plays);
	}

	[Fact]
	public void BiracNivoaOsvezavaOblakIOtkljucavanjeINazad()
	{
		PlayerPrefs.SetInt("OtkljucanoDo", 10);
		Izgradi();
		Tapni("Play");
		Assert.Equal("ooooooooooox", Zatamnjeni());
		// A cloud value of 8 drops the coloured tiles from 11 to 9 and moves the pulse to tile
		// index 8.
		Java("CloudSaveVraca", "8");
		Assert.Equal("oooooooooxxx", Zatamnjeni());
		Assert.True(E2.Nivoi[8].animation.IsPlaying("playpulse"));
		Assert.False(E2.Nivoi[10].animation.IsPlaying("playpulse"));
		Java("OtkljucaoSveNivoe");
		Assert.Equal("ooooooooooox", Zatamnjeni());
		// Progress past the last regular level, as after level 12: every tile in full colour, the last one pulses.
		Java("CloudSaveVraca", "12");
		Assert.Equal("oooooooooooo", Zatamnjeni());
		Assert.True(E2.Nivoi[11].animation.IsPlaying("playpulse"));
		Tapni("BackDugme");
		Assert.Equal(new[] { "PrviEkran" }, Otvoreni());
		Tapni("Play");
		// The back key from the picker also returns to the main screen.
		Taster();
		Assert.Equal(new[] { "PrviEkran" }, Otvoreni());
		Assert.Equal(0, Host.ErrorCount);
	}

	static bool Zima()
	{
		System.DateTime d = System.DateTime.Now;
		return d.Month == 12 && d.Day > 20 || d.Month == 1 && d.Day < 5;
	}

	// M6
	[Fact]
	public void BiracLikaBrusUvekStivenPosleSestogNivoa()
	{
		// With 6 unlocked, Stiven shows as unlocked without the key. Brus sets Karakter to 1 and
		// Stiven sets it to 2, and both open Ekran4.
		PlayerPrefs.SetInt("OtkljucanoDo", 6);
		DoPrvogLika("Level7");
		Assert.False(E3.Kljuc.activeSelf);
		Assert.True(E3.OtkljucanoTekst.activeSelf);
		Assert.False(E3.ZakljucanoTekst.activeSelf);
		// The caps follow the window Zima checks against the real clock, so the expected value
		// depends on the date the test runs.
		Assert.Equal(Zima(), E3.Kapa1.activeSelf);
		Assert.Equal(Zima(), E3.Kapa2.activeSelf);
		Tapni("BrusDugme");
		Assert.Equal(1, PlayerPrefs.GetInt("Karakter"));
		Assert.Equal(new[] { "Ekran4" }, Otvoreni());
		Tapni("BackDugme");
		Tapni("StivenDugme");
		Assert.Equal(2, PlayerPrefs.GetInt("Karakter"));
		Assert.Equal(new[] { "Ekran4" }, Otvoreni());
		Tapni("BackDugme");
		// Two backs go from Ekran4 to TreciEkran and then to DrugiEkran.
		Tapni("BackDugme");
		Assert.Equal(new[] { "DrugiEkran" }, Otvoreni());
		Assert.Equal(0, Host.ErrorCount);
	}

	// M7
	[Fact]
	public void ZakljucanStivenSeOtkljucavaNagradnimVideom()
	{
		DoPrvogLika("Level1");
		Tapni("StivenDugme");
		Assert.NotNull(GameObject.Find("EkranZaStivenaLocked"));
		Assert.False(E3.gameObject.activeSelf);
		// With the bridge told "Online" and DodajOglas called for the character zone, Unlock Now
		// stores StivenKupljen and swaps the locked dialog for the unlocked one.
		Java("Online", "da");
		AdColony.DodajOglas("YOUR_ZONE_ID_CHARACTER");
		Tapni("UnlockNowDugme");
		Assert.True(PlayerPrefs.HasKey("StivenKupljen"));
		Assert.Null(GameObject.Find("EkranZaStivenaLocked"));
		Tapni("OKEkranZaStivenaUnlocked");
		Assert.Null(GameObject.Find("EkranZaStivenaUnlocked"));
		Assert.False(E3.Kljuc.activeSelf);
		Assert.True(E3.OtkljucanoTekst.activeSelf);
		Tapni("StivenDugme");
		Assert.Equal(2, PlayerPrefs.GetInt("Karakter"));
		Assert.Equal(new[] { "Ekran4" }, Otvoreni());
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void UnlockNowJednomUSekundiAZatvaranjaVracajuBiracLika()
	{
		DoPrvogLika("Level1");
		Tapni("StivenDugme");
		Tapni("xDugme");
		Assert.Equal(new[] { "TreciEkran" }, Otvoreni());
		// The back key closes it as x does.
		Tapni("StivenDugme");
		Taster();
		Assert.Equal(new[] { "TreciEkran" }, Otvoreni());
		Tapni("StivenDugme");
		Java("Online", "da");
		// A second tap within the same second records no second PustiVunglu; after 1 s a tap does.
		Tapni("UnlockNowDugme");
		Tapni("UnlockNowDugme");
		Assert.Equal(new object[] { "Stiven" }, Argumenti("PustiVunglu"));
		Host.Run(1);
		Tapni("UnlockNowDugme");
		Assert.Equal(2, Argumenti("PustiVunglu").Count);
		Host.Run(1);
		// With no DodajOglas called, the dialog closes and the key is still shown.
		Tapni("OKDugmeStivenLocked");
		Assert.Equal(new[] { "TreciEkran" }, Otvoreni());
		Assert.True(E3.Kljuc.activeSelf);

		Tapni("StivenDugme");
		AdColony.DodajOglas("YOUR_ZONE_ID_CHARACTER");
		Tapni("UnlockNowDugme");
		// After this unlock, the back key closes the dialog and the key is gone.
		Taster();
		Assert.Equal(new[] { "TreciEkran" }, Otvoreni());
		Assert.False(E3.Kljuc.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	/// <summary>
	/// The three booster counts joined; with nothing stored, each reads 4, giving "444".
	/// </summary>
	static string Busteri() { return E4.TextBooster1.text + E4.TextBooster2.text + E4.TextBooster3.text; }

	// M8
	[Fact]
	public void PredNivoomBusteriPrekoVideaAPlayOtvaraVrataIPreloader()
	{
		DoPrvogLika("Level1");
		Tapni("BrusDugme");
		Assert.Equal("444", Busteri());
		Tapni("Booster2");
		Assert.Equal("ProveriOnline", Pozivi().Last());
		Assert.True(E4.EkranPredReklame.activeSelf);
		// Booster2 shows only the middle of the three pictures.
		Assert.Equal(new[] { false, true, false }, new[] { E4.SlicicaBoosterHealth, E4.SlicicaBoosterStit, E4.SlicicaBoosterMacevi }.Select(g => g.activeSelf));
		Taster();
		Assert.False(E4.EkranPredReklame.activeSelf);
		Assert.True(E4.gameObject.activeSelf);
		Tapni("Booster2");
		Java("Online", "da");
		AdColony.DodajOglas("YOUR_ZONE_ID_BOOSTER2");
		// OK with an ad available raises booster2 from 4 to 5.
		Tapni("OKEkranPredReklameDugme");
		Assert.False(E4.EkranPredReklame.activeSelf);
		Assert.Equal("454", Busteri());
		Assert.Equal(5, PlayerPrefs.GetInt("booster2"));

		// PlayFinal shows the doors and plays sound 3 while level 2 is still loaded. After 1 s
		// level 3, the preloader, is loaded.
		Tapni("PlayFinal");
		Assert.True(E4.Vrata.activeSelf);
		Assert.Equal(1, Zvuk.ZvuciSvi[3].plays);
		Assert.Equal(2, Host.LoadedLevel);
		Host.Run(1);
		Assert.Equal(3, Host.LoadedLevel);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void BezZivotaPlayNudiPrijateljeVideoIZatvaranje()
	{
		// No lives, with the next one due in 10 minutes.
		Zivoti(0, 600);
		DoPrvogLika("Level1");
		Tapni("BrusDugme");
		Tapni("PlayFinal");
		Assert.True(E4.NoMoreEkran.activeSelf);
		Assert.False(E4.Vrata.activeSelf);
		Tapni("AskFriendsDugme");
		Assert.Equal("AskFriends", Pozivi().Last());
		// Get More shows the not-online dialog, which closes itself within 5 s.
		Tapni("GetMoreDugme");
		Assert.True(E1.EkranNijeOnline.activeSelf);
		Host.Run(5);
		Assert.False(E1.EkranNijeOnline.activeSelf);
		Tapni("xDugme");
		Assert.False(E4.NoMoreEkran.activeSelf);
		Assert.Equal(new[] { "Ekran4" }, Otvoreni());
		Assert.Equal(2, Host.LoadedLevel);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void NagradniBusterJednomDnevnoIEkranSeVracaNaMesto()
	{
		// The reward flag is set and the last reward year is a year back. Opening the booster
		// screen adds one booster to the 12 stored, making 13, and moves the screen to 200,200,200
		// until OK.
		PlayerPrefs.SetInt("nagradnibooster", 1);
		PlayerPrefs.SetInt("godinabooster", System.DateTime.Now.Year - 1);
		for (int i = 1; i <= 3; i++) PlayerPrefs.SetInt("booster" + i, 4);
		DoPrvogLika("Level1");
		Tapni("BrusDugme");
		Assert.True(E4.NagradniEkranZaBoostere.activeSelf);
		Assert.Equal(new Vector3(200, 200, 200), E4.transform.position);
		Assert.Equal(13, PlayerPrefs.GetInt("booster1") + PlayerPrefs.GetInt("booster2") + PlayerPrefs.GetInt("booster3"));
		// The digits summed must match the prefs, so the texts show the new counts.
		Assert.Equal(13, Busteri().Sum(c => c - '0'));
		Tapni("OKEkranNagradniBooster");
		Assert.False(E4.NagradniEkranZaBoostere.activeSelf);
		Assert.Equal(Vector3.zero, E4.transform.position);
		Tapni("BackDugme");
		// Reopening the screen on the same day gives no second reward.
		Tapni("BrusDugme");
		Assert.False(E4.NagradniEkranZaBoostere.activeSelf);
		Assert.Equal(13, PlayerPrefs.GetInt("booster1") + PlayerPrefs.GetInt("booster2") + PlayerPrefs.GetInt("booster3"));
		Assert.Equal(0, Host.ErrorCount);
	}

	// M9
	[Fact]
	public void PreloaderUcitavaIgru()
	{
		// The preloader is built once with a camera and once as the bare script; both load level
		// 4, and only the bare build keeps a "PreloaderScena" object.
		foreach (bool kamera in new[] { true, false })
		{
			Host.Reset();
			Host.Echo(false);
			Host.Level(3);
			Host.Build(() =>
			{
				if (kamera) Scena.Preloader();
				else Scena.Skripta<PreloaderScena>("PreloaderScena");
			});
			Host.Frame();
			Assert.Equal(4, Host.LoadedLevel);
			Assert.Equal(!kamera, GameObject.Find("PreloaderScena") != null);
		}
	}

	/// <summary>
	/// Reads the ZivotiSrce text of each of the four screens by reflection and joins them, for
	/// example "1,1,1,1".
	/// </summary>
	static string Srca() { return string.Join(",", new[] { E1, (MonoBehaviour)E2, E3, E4 }.Select(e => ((TextMesh)e.GetType().GetField("ZivotiSrce").GetValue(e)).text)); }

	// M10
	[Fact]
	public void BezZivotaOdbrojavaDoNovogZivotaAKupljeniSePokazuje()
	{
		Zivoti(0, 2);
		Izgradi();
		Assert.Equal("0", E1.ZivotiSrce.text);
		Host.Run(1.1f);
		// After 1.1 s one second is left, and after 1 s more none. The life then shows as 1 on
		// every screen.
		Assert.Equal("00:01", Vreme.KolikoOstalo.text);
		Host.Run(1);
		Assert.Equal("00:00", Vreme.KolikoOstalo.text);
		Assert.Equal("1,1,1,1", Srca());
		// KupioZivotV adds one life, 1 to 2, shown on all four screens and stored.
		Java("KupioZivotV");
		Assert.Equal("2,2,2,2", Srca());
		Assert.Equal(2, PlayerPrefs.GetInt("BrojZivota"));
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void OdbrojavanjeKreceOdSacuvaneSekunde()
	{
		Zivoti(0, 90);
		Izgradi();
		Host.Run(1.1f);
		// 90 s due, read 1.1 s later, shows as minutes and seconds: "01:29".
		Assert.Equal("01:29", Vreme.KolikoOstalo.text);
	}

	[Fact]
	public void ProsloVremeVracaZivoteNaPocetkuINaPovratkuDoPet()
	{
		// Due 45 minutes ago: the start grants 3 lives and moves the stored due year five years
		// ahead.
		Zivoti(0, -45 * 60);
		Izgradi();
		Assert.Equal("3,3,3,3", Srca());
		Assert.Equal(System.DateTime.Now.Year + 5, PlayerPrefs.GetInt("godina"));

		// Due 3 hours ago, written after the build. Right after the resume the stored count is
		// still 0; 3 s later the count is 5 on screen and in prefs.
		Zivoti(0, -3 * 3600);
		Host.Pause(false);
		Assert.Equal(0, PlayerPrefs.GetInt("BrojZivota"));
		Host.Run(3);
		Host.Pause(true);
		Assert.Equal("5,5,5,5", Srca());
		Assert.Equal(5, PlayerPrefs.GetInt("BrojZivota"));
	}

	// M11
	[Fact]
	public void InfoDijaloziSeZatvarajuNaEscapePosle5SekundiIDugmadima()
	{
		Izgradi();
		GameObject[] dijalozi = { E1.EkranGledajVideoDaDobijesZivot, E1.EkranNemaVideoOglasa, E1.EkranNijeOnline };
		System.Action[] otvori = { () => Tapni("Srce"), () => Java("NemaNiVungla"), () => { Tapni("Srce"); Tapni("SlicicaSrculencaDugme"); } };
		string[][] dugmad = { new[] { "UgasiDijalogEkranGledajVideoDaDobijesZivot" },
			new[] { "OKEkranNemaVideoOglasa", "UgasiDijalogEkranNemaVideoOglasa" }, new[] { "OKEkranNijeOnline", "UgasiDijalogEkranNijeOnline" } };
		for (int i = 0; i < 3; i++)
		{
			foreach (string dugme in dugmad[i])
			{
				// Each button is tried on a freshly opened dialog.
				otvori[i]();
				Tapni(dugme);
				Assert.False(dijalozi[i].activeSelf);
			}
			otvori[i]();
			Assert.True(dijalozi[i].activeSelf);
			Taster();
			Assert.False(dijalozi[i].activeSelf);
			// The video-for-a-life dialog isn't timed here. The other two are still open at 4.8 s
			// and closed by 5.1 s.
			if (i == 0) continue;
			otvori[i]();
			Host.Run(4.8f);
			Assert.True(dijalozi[i].activeSelf);
			Host.Run(0.3f);
			Assert.False(dijalozi[i].activeSelf);
		}
		// None of the back presses quit, and the main screen stays active.
		Assert.False(Host.QuitRequested);
		Assert.True(E1.gameObject.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void EkranNijeOnlineZatvaraSeSvojimDugmadimaUIgri()
	{
		Komunikacija k = null;
		GameObject d = null;
		// A bare level-4 scene: a camera, the bridge with PrvaScena false, and the not-online
		// dialog with its two buttons, wired into the bridge.
		Host.Level(4);
		Host.Build(() =>
		{
			Scena.Kamera();
			k = Scena.Skripta<Komunikacija>("Komunikacija", null, false);
			k.PrvaScena = false;
			d = Scena.Objekat("EkranNijeOnline", null, false);
			d.AddComponent<EkranNijeOnline>();
			Scena.Dugme("OKEkranNijeOnline", d, -3, 0);
			Scena.Dugme("UgasiDijalogEkranNijeOnline", d, 3, 0);
			k.EkranNijeOnline = d;
		});
		foreach (string dugme in new[] { "OKEkranNijeOnline", "UgasiDijalogEkranNijeOnline" })
		{
			// Sending GetMore with 2 opens the dialog before each button is tried.
			k.gameObject.SendMessage("GetMore", 2);
			Assert.True(d.activeSelf);
			Tapni(dugme);
			Assert.False(d.activeSelf);
		}
	}
}
