/*
 * Checks the settings, credits, monster parade, sign-in prompts, menu sounds and material atlases
 * in the menu and level scenes. Each test builds a scene through `Meni` (the menu) or
 * `Glavna2.Napravi` (the level), after seeding `PlayerPrefs` where the scene reads them at start.
 * It then drives the scene with taps, pointer drags, Escape and frame runs through `Host`. Results
 * are read back from components, `PlayerPrefs`, the last recorded activity call and
 * `Host.ErrorCount`. The small static helpers wrap object lookup, texture names and taps so the
 * assertions stay short.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PodesavanjaTestovi : Osnova
{
	static GameObject Nadji(string ime) { return GameObject.Find(ime); }

	static string Tekstura(GameObject go) { return Tekstura(go.renderer.material); }

	/// <summary>
	/// Returns null when the material has no main texture, so assertions can expect null for an
	/// untextured object, as the Language object and the non-winter level atlas do below.
	/// </summary>
	static string Tekstura(Material m) { return m.mainTexture == null ? null : m.mainTexture.name; }

	/// <summary>
	/// Takes the key of the most recent entry in `Host.ActivityCalls`; `Last` throws on an empty
	/// sequence, so this must only be called after a tap that records a call.
	/// </summary>
	static string PoslednjiPoziv() { return Host.ActivityCalls.Last().Key; }

	static void Tapni(string dugme) { MeniScena.Tapni(dugme); }

	/// <summary>The menu built and its first frame run; its settings screen, closed until Settings is tapped.</summary>
	static Settings Meni()
	{
		MeniTestovi.Izgradi();
		return MeniScena.E1.SettingsEkran.GetComponent<Settings>();
	}

	// M12
	[Fact]
	public void PodesavanjaUMenijuGaseIPaleMuzikuZvukeIVibraciju()
	{
		Settings s = Meni();
		Tapni("Settings");
		Tapni("Music");
		// In the menu the settings screen drives the menu's own background source, and switching
		// music back on restores volume 0.5 rather than 1.
		Assert.Same(MeniScena.Meni.PozadinskaPrvi, s.Muzika);
		Assert.Equal(0f, s.Muzika.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(s.MusicOffDugme.activeSelf && !s.MusicOnDugme.activeSelf);
		Tapni("Music");
		Assert.Equal(0.5f, s.Muzika.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));

		Tapni("Sounds");
		Assert.False(ZvuciPrviMeni.Zvuci);
		Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
		// Turning sounds off is checked through the shared `ZvuciPrviMeni.Zvuci` flag, the saved
		// pref and the volume of menu sound 1 dropping to 0.
		Assert.Equal(0f, MeniScena.Zvuk.ZvuciSvi[1].volume);
		Assert.True(s.SoundOffDugme.activeSelf);

		Tapni("Vibration");
		Assert.False(PomerajBrusa.vibracija);
		Assert.Equal(0, PlayerPrefs.GetInt("Vibration"));
		Assert.True(s.VibrationOffDugme.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void PodesavanjaKlizacObavestenjaPrevlacenjeITapCuvajuSeNaNazad()
	{
		Settings s = Meni();
		Tapni("Settings");
		// Converts the slider's position to screen coordinates so the drag starts on it.
		Vector3 p = Scena.NaEkranu(s.Slider);
		Host.PointerDown(p.x, p.y);
		Host.Frame();
		// A 100-pixel drag to the right, held for half a second, leaves the slider at x 0.84 with
		// the red marker shown, which is the off state.
		Host.PointerMove(p.x + 100, p.y);
		Host.Run(0.5f);
		Host.PointerUp();
		Host.Frame();
		Assert.Equal(0.84f, s.Slider.transform.localPosition.x);
		Assert.True(s.Crveno.activeSelf && !s.Zeleno.activeSelf);
		Tapni("BackDugme");
		Assert.False(s.gameObject.activeSelf);
		// The notification choice is saved and sent only as the screen is left, here by Back; the
		// second half leaves by Escape instead.
		Assert.Equal("off", PlayerPrefs.GetString("notification"));
		Assert.Equal("NotificationsOff", PoslednjiPoziv());

		Tapni("Settings");
		// A plain tap, with no drag, flips the slider back to x -0.84 and the green marker.
		Scena.Tapni(s.Slider);
		Host.Run(0.5f);
		Assert.Equal(-0.84f, s.Slider.transform.localPosition.x);
		Assert.True(s.Zeleno.activeSelf && !s.Crveno.activeSelf);
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.False(s.gameObject.activeSelf);
		// Escape on the settings screen only closes it; it must not request an application quit.
		Assert.False(Host.QuitRequested);
		Assert.Equal("on", PlayerPrefs.GetString("notification"));
		Assert.Equal("NotificationsOn", PoslednjiPoziv());
	}

	[Fact]
	public void PodesavanjaPrijavaMenjaNatpiseAJezikOtvaraBirac()
	{
		Settings s = Meni();
		Tapni("Settings");
		Assert.Equal("Log in with Facebook", s.facebookTekst.text);
		Assert.Equal("Sign in with Google", s.googleTekst.text);

		Tapni("FacebookSet");
		Assert.Equal("FacebookSignIn", PoslednjiPoziv());
		// Sends the sign-in callback by message name to the `Komunikacija` object, after which the
		// button label switches to its sign-out wording.
		Nadji("Komunikacija").SendMessage("UlogovaoSeNaFacebook", "");
		Assert.Equal("Log out of Facebook", s.facebookTekst.text);
		Tapni("Google+Set");
		Assert.Equal("GooglePlusSignIn", PoslednjiPoziv());
		Nadji("Komunikacija").SendMessage("UlogovaoSeNaGoogle", "");
		Assert.Equal("Sign out of Google", s.googleTekst.text);

		Tapni("Language");
		Assert.True(s.JezikEkran.activeSelf);
		Assert.Same(MeniScena.Meni.JeziciEkran, s.JezikEkran);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void PodesavanjaUIgriGaseMuzikuIgreIZvukePrekoZvuciHoldera()
	{
		// The language pref is seeded before the level is built, so the in-game settings start in
		// Russian.
		PlayerPrefs.SetString("SetovanJezik", "ruski");
		ZvuciSkriptaGlavna zg = Glavna2.Napravi().zvuci;
		Tapni("PauzaDugme6");
		Tapni("SettingsDugme");
		Tapni("Music");
		Assert.Equal(0f, zg.PozadinskaMuzika.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Tapni("Music");
		// In the level, music switched back on returns to volume 1, unlike the menu's 0.5.
		Assert.Equal(1f, zg.PozadinskaMuzika.volume);

		Tapni("Sounds");
		// With sounds off, a `PustiZvuk` request for sound 2 is delivered but must leave its play
		// count at zero.
		zg.gameObject.SendMessage("PustiZvuk", 2);
		Assert.Equal(0, zg.ZvuciSvi[2].plays);
		Assert.Null(Tekstura(Nadji("Language")));
		Assert.Equal(0, Host.ErrorCount);
	}

	// Settings and JeziciEkran list the languages in the same order, so Italian and Vietnamese show their own flags.
	[Fact]
	public void PodesavanjaPokazujuZastavicuItalijanskogIVijetnamskog()
	{
		Settings s = Meni();
		// The system language arrives as a message before Settings opens, and the language button
		// then shows texture "11" for Italian.
		Nadji("Komunikacija").SendMessage("JezikIzSistemaJe", "italijanski");
		Tapni("Settings");
		Assert.Equal("11", Tekstura(s.JeziciDugme));

		Tapni("Language");
		Tapni("Zastavica15");
		Tapni("BackDugme");
		Tapni("Settings");
		Assert.Equal("15", Tekstura(s.JeziciDugme));
	}

	// M13
	[Fact]
	public void ZastavicaCuvaJezikIOdmahPrevodiArapskiObrnuto()
	{
		Settings s = Meni();
		TextMesh[] t = Nadji("XMLParser").GetComponent<XMLParser>().Tekstovi;
		Assert.Equal("Log in with Facebook", t[0].text);
		Assert.Equal("Level", t[9].text);
		// Entry 17 starts as "engleski 74"; it keeps that text under Arabic but becomes "srpski
		// 74" under flag 13.
		Assert.Equal("engleski 74", t[17].text);

		Tapni("Settings");
		Tapni("Language");
		Tapni("Zastavica7");
		// Tapping a flag saves the language, sets the button's texture to the flag number, closes
		// the picker and retranslates at once.
		Assert.Equal("arapski", PlayerPrefs.GetString("SetovanJezik"));
		Assert.Equal("7", Tekstura(s.JeziciDugme));
		Assert.False(s.JezikEkran.activeSelf);
		// Under Arabic the visible texts and the saved label prefs hold the reversed strings, as
		// in "leveL".
		Assert.Equal("koobecaF htiw ni goL", t[0].text);
		Assert.Equal("engleski 74", t[17].text);
		Assert.Equal("elgooG htiw ni ngiS", PlayerPrefs.GetString("GoogleTekstSignIn"));
		Assert.Equal("leveL", PlayerPrefs.GetString("LevelTekst"));

		Tapni("Language");
		Tapni("Zastavica13");
		Assert.Equal("srpski 74", t[17].text);
		Assert.Equal("srpski 1", t[10].text);
		Assert.Equal("Log out of Facebook", PlayerPrefs.GetString("FacebookTekstSignOut"));
		Assert.Equal(0, Host.ErrorCount);
	}

	// The comic strip's parser: KomunikacijaTestovi.RezervnaKomunikacionaPamtiJezikSistemaZaStrip.
	[Fact]
	public void DrugiParserCitaIzabraniJezikIObrceArapski()
	{
		// Both the system language and the chosen language are seeded, and the second parser must
		// follow the chosen one.
		PlayerPrefs.SetString("JezikIzSistemaJe", "engleski");
		PlayerPrefs.SetString("SetovanJezik", "arapski");
		Glavna2.Napravi();
		TextMesh[] druga = Nadji("XMLParserDruga").GetComponent<XMLParserDruga>().Tekstovi;
		Assert.Equal("arapski 78", druga[29].text);
		// Entry 30 holds "arapski 31" reversed, while entry 29 keeps its text unreversed.
		Assert.Equal("13 ikspara", druga[30].text);
		Assert.Equal(0, Host.ErrorCount);
	}

	// M14
	[Fact]
	public void KreditiSeVrteVukuSeIVracajuNaPrviEkran()
	{
		Meni();
		EkranCredits c = MeniScena.E1.CreditsEkran.GetComponent<EkranCredits>();
		Tapni("Credits");
		Assert.False(c.MonsteriInterfejs.activeSelf);
		Host.Run(1);
		float y = c.Tekstovi.transform.localPosition.y;
		// One second after opening, the credits text has scrolled to a height between 0.4 and 0.5.
		Assert.InRange(y, 0.4f, 0.5f);

		Host.PointerDown(640, 360);
		Host.Frame();
		// The pointer moves 6 × 720 / 13 ≈ 332.3 pixels upward, and the text is expected to follow
		// by about 6 units, that is 720 / 13 pixels per unit.
		Host.PointerMove(640, 360 + 6 * 720 / 13f);
		Host.Frame();
		Assert.InRange(c.Tekstovi.transform.localPosition.y, y + 5.9f, y + 6.1f);
		Host.PointerUp();
		Host.Run(1);
		// After release the text keeps going, ending 11 to 11.5 units above the start after one
		// more second, about 5 more than the drag gave.
		Assert.InRange(c.Tekstovi.transform.localPosition.y, y + 11, y + 11.5f);

		Tapni("BackDugme");
		Assert.False(c.gameObject.activeSelf);
		// Back hides the credits and shows both the first screen and the monster parade again,
		// which opening the credits had hidden.
		Assert.True(c.PrviEkran.activeSelf && c.MonsteriInterfejs.activeSelf);
		Tapni("Credits");
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.True(c.PrviEkran.activeSelf && !c.gameObject.activeSelf);
		Assert.False(Host.QuitRequested);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void ParadaMonsteraHodaIKreceIspocetkaZajedno()
	{
		Meni();
		MonsteriInterfejs m = Nadji("MonsteriInterfejs").GetComponent<MonsteriInterfejs>();
		Assert.True(m.dete.animation.IsPlaying("WalkNoge") && m.dete.animation.IsPlaying("WalkRuke"));
		// After 200 seconds Kraljica is near x -34 and Nek is past -22; the next frame must leave
		// Kraljica where it was.
		Host.Run(200);
		Assert.InRange(m.Kraljica.transform.position.x, -34.1f, -33.9f);
		Assert.True(m.Nek.transform.position.x > -22);
		float kraljica = m.Kraljica.transform.position.x;
		Host.Frame();
		Assert.Equal(kraljica, m.Kraljica.transform.position.x);
		Host.Run(5);
		// Five seconds later Jaje, Nek and Kraljica have all moved far to the right, into ranges
		// between 22.5 and 38.5.
		Assert.InRange(m.Jaje.transform.position.x, 29, 30.5f);
		Assert.InRange(m.Nek.transform.position.x, 37, 38.5f);
		Assert.InRange(m.Kraljica.transform.position.x, 22.5f, 24.5f);
	}

	// M15: the sixth launch offers the Facebook prompt, then the Google one.
	[Fact]
	public void PrijavaNaFacebookPaNaGoogleVodiNaGlavniEkran()
	{
		// A stored value of 5 makes this build the sixth launch, which opens the Facebook prompt
		// first.
		PlayerPrefs.SetInt("PaljenjePoRedu", 5);
		Meni();
		Komunikacija k = KomunikacijaTestovi.M;
		Assert.True(k.FacebookEkran.activeSelf);
		Tapni("LogInDugme");
		Assert.Equal("FacebookSignIn", PoslednjiPoziv());
		k.gameObject.SendMessage("UlogovaoSeNaFacebook", "");
		Assert.False(k.FacebookEkran.activeSelf);
		Assert.True(k.GoogleEkran.activeSelf);

		Tapni("LogInDugme");
		Assert.Equal("GooglePlusSignIn", PoslednjiPoziv());
		k.gameObject.SendMessage("UlogovaoSeNaGoogle", "");
		Assert.False(k.GoogleEkran.activeSelf);
		Assert.True(k.PrviEkran.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void LeaderBoardPrijavaVodiNaGlavniEkran()
	{
		Meni();
		Komunikacija k = KomunikacijaTestovi.M;
		Tapni("Leaderboard");
		Assert.True(k.LeaderBoardEkran.activeSelf);
		Tapni("LogInDugme");
		Assert.Equal("GooglePlusSignIn", PoslednjiPoziv());
		k.gameObject.SendMessage("UlogovaoSeNaGoogle", "");
		Assert.True(k.PrviEkran.activeSelf && !k.LeaderBoardEkran.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	// Back and Escape on each: the Facebook prompt (Google signed in) and the Google prompt on a sixth launch, the
	// leaderboard from the main screen.
	[Theory]
	[InlineData("FacebookEkran", false)]
	[InlineData("FacebookEkran", true)]
	[InlineData("GoogleEkran", false)]
	[InlineData("GoogleEkran", true)]
	[InlineData("LeaderBoardEkran", false)]
	[InlineData("LeaderBoardEkran", true)]
	public void PromptoviNazadIEscapeVracajuNaGlavniEkran(string ime, bool escape)
	{
		// A stored 5 gives the sixth launch and its prompt; 1 does not, so the leaderboard is
		// opened from the main screen by a tap.
		PlayerPrefs.SetInt("PaljenjePoRedu", ime == "LeaderBoardEkran" ? 1 : 5);
		// Marking the other service as signed in leaves only the prompt under test.
		PlayerPrefs.SetString(ime == "FacebookEkran" ? "GoogleLogovan" : "FacebookLoged", "a");
		Meni();
		if (ime == "LeaderBoardEkran") Tapni("Leaderboard");
		GameObject ekran = Nadji(ime);
		if (escape)
		{
			Host.KeyUp(KeyCode.Escape);
			Host.Frame();
		}
		else Tapni("BackDugme");
		Assert.True(KomunikacijaTestovi.M.PrviEkran.activeSelf && !ekran.activeSelf);
		Assert.False(Host.QuitRequested);
		Assert.Equal(0, Host.ErrorCount);
	}

	// M16
	[Fact]
	public void ZvuciMenijaSviraSamoSaZvukomIVibrirajuZaKlik()
	{
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("Vibration", 1);
		Meni();
		ZvuciPrviMeni z = MeniScena.Zvuk;
		AudioSource muzika = MeniScena.Meni.PozadinskaPrvi;
		Assert.Equal(0f, muzika.volume);
		// The background music is started once even though the saved pref keeps its volume at 0.
		Assert.Equal(1, muzika.plays);
		z.gameObject.SendMessage("PustiZvuk", 1);
		z.gameObject.SendMessage("PustiZvuk", 2);
		Assert.Equal(1, z.ZvuciSvi[1].plays);
		Assert.Equal(1, z.ZvuciSvi[2].plays);
		// Two sounds played with vibration on leave exactly one effect, 10, in the recorded list.
		Assert.Equal(new[] { 10 }, TouchSense.OdigraniEfekti);

		// The prefs are changed directly, without the settings screen, and the next `PustiZvuk`
		// must already honour them: no new play and no new effect.
		PlayerPrefs.SetInt("Sounds", 0);
		PlayerPrefs.SetInt("Vibration", 0);
		z.gameObject.SendMessage("PustiZvuk", 1);
		Assert.Equal(1, z.ZvuciSvi[1].plays);
		Assert.Single(TouchSense.OdigraniEfekti);
	}

	// M17: the level keeps the winter atlas only in its days; the menu brings the normal one back.
	[Fact]
	public void ZimskiAtlasPoDatumuANormalanSeVracaUPrvojSceni()
	{
		DateTime d = DateTime.Now;
		// Winter runs from 21 December to 4 January: 20 December gives false, 4 January gives
		// true.
		bool zima = (d.Month == 12 && d.Day > 20) || (d.Month == 1 && d.Day < 5);
		// The device name is set before the level is built so the materials take the `ZaAdreno200`
		// shader checked below.
		SystemInfo.device = "Adreno (TM) 200";
		Glavna2.Napravi();
		SkriptaZaSredjivanjeMaterijala m = Nadji("Materijali").GetComponent<SkriptaZaSredjivanjeMaterijala>();
		Assert.Equal(zima ? "atlas-button-2z" : null, Tekstura(m.matZaAtlas2));
		Assert.Same(m.ZaAdreno200, m.matZaAtlas2.shader);

		// The host is reset and the menu rebuilt, so the atlas texture is checked in a fresh
		// scene.
		Host.Reset();
		MeniTestovi.Izgradi();
		m = Nadji("Materijali").GetComponent<SkriptaZaSredjivanjeMaterijala>();
		Assert.Equal(zima ? "atlas-button-2z" : "atlas-button-2", Tekstura(m.matZaAtlas2));
	}

	[Fact]
	public void AtlasISkriptaZaBojeSlazuUVKvadrataIUklanjajuSe()
	{
		MeshFilter a = null, b = null;
		// The setup runs inside `Host.Build`; the following frame lets both components set their
		// UVs and then remove themselves.
		Host.Build(() =>
		{
			a = Scena.Objekat("Dugme").AddComponent<MeshFilter>();
			Atlas atlas = a.gameObject.AddComponent<Atlas>();
			atlas.kolona = 2;
			atlas.red = 3;
			atlas.duzina = 2;
			b = Scena.Objekat("Boja").AddComponent<MeshFilter>();
			SkriptaZaBoje1 boja = b.gameObject.AddComponent<SkriptaZaBoje1>();
			boja.pocetnaX = 768;
			boja.pocetnaY = 256;
			boja.velicinaX = 384;
			boja.velicinaY = 512;
		});
		Host.Frame();
		// The button's UV rectangle spans 0.25 to 0.5 across and 0.375 to 0.5 up, derived by
		// `Atlas` from column 2, row 3 and length 2.
		Assert.Equal(new[] { new Vector2(0.25f, 0.375f), new Vector2(0.5f, 0.375f), new Vector2(0.25f, 0.5f), new Vector2(0.5f, 0.5f) }, a.mesh.uv);
		// These corners equal the pixel rectangle 768–1152 by 256–768 divided by 1536 and 1024,
		// for example 768 / 1536 = 0.5 and 768 / 1024 = 0.75.
		Assert.Equal(new[] { new Vector2(0.5f, 0.25f), new Vector2(0.75f, 0.25f), new Vector2(0.5f, 0.75f), new Vector2(0.75f, 0.75f) }, b.mesh.uv);
		Assert.Null(a.gameObject.GetComponent<Atlas>());
		Assert.Null(b.gameObject.GetComponent<SkriptaZaBoje1>());
	}
}
