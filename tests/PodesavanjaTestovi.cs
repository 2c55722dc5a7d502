using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PodesavanjaTestovi : Osnova
{
	static GameObject Nadji(string ime) { return GameObject.Find(ime); }

	static string Tekstura(GameObject go)
	{
		Texture t = go.renderer.material.mainTexture;
		return t == null ? null : t.name;
	}

	static string PoslednjiPoziv() { return Host.ActivityCalls.Last().Key; }

	// M12
	[Fact]
	public void PodesavanjaUMenijuGaseIPaleMuzikuZvukeIVibraciju()
	{
		Settings s = PodesavanjaScena.Meni();
		s.gameObject.SetActive(true);
		Scena.Tapni(Nadji("Music"));
		Assert.Equal(0f, s.Muzika.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(s.MusicOffDugme.activeSelf && !s.MusicOnDugme.activeSelf);
		Scena.Tapni(Nadji("Music"));
		Assert.Equal(0.5f, s.Muzika.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));

		Scena.Tapni(Nadji("Sounds"));
		Assert.False(ZvuciPrviMeni.Zvuci);
		Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
		Assert.Equal(0f, s.Zvuci[1].volume);
		Assert.True(s.SoundOffDugme.activeSelf);

		Scena.Tapni(Nadji("Vibration"));
		Assert.False(PomerajBrusa.vibracija);
		Assert.Equal(0, PlayerPrefs.GetInt("Vibration"));
		Assert.True(s.VibrationOffDugme.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void PodesavanjaKlizacObavestenjaPrevlacenjeITapCuvajuSeNaNazad()
	{
		Settings s = PodesavanjaScena.Meni();
		s.gameObject.SetActive(true);
		Host.Frame();
		Vector3 p = Scena.NaEkranu(s.Slider);
		Host.PointerDown(p.x, p.y);
		Host.Frame();
		Host.PointerMove(p.x + 100, p.y);
		Host.Run(0.5f);
		Host.PointerUp();
		Host.Frame();
		Assert.Equal(0.84f, s.Slider.transform.localPosition.x);
		Assert.True(s.Crveno.activeSelf && !s.Zeleno.activeSelf);
		Scena.Tapni(Nadji("BackDugme"));
		Assert.False(s.gameObject.activeSelf);
		Assert.Equal("off", PlayerPrefs.GetString("notification"));
		Assert.Equal("NotificationsOff", PoslednjiPoziv());

		s.gameObject.SetActive(true);
		Scena.Tapni(s.Slider);
		Host.Run(0.5f);
		Assert.Equal(-0.84f, s.Slider.transform.localPosition.x);
		Assert.True(s.Zeleno.activeSelf && !s.Crveno.activeSelf);
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.False(s.gameObject.activeSelf);
		Assert.Equal("on", PlayerPrefs.GetString("notification"));
		Assert.Equal("NotificationsOn", PoslednjiPoziv());
	}

	[Fact]
	public void PodesavanjaPrijavaMenjaNatpiseAJezikOtvaraBirac()
	{
		Settings s = PodesavanjaScena.Meni();
		Host.Frame();
		s.gameObject.SetActive(true);
		Assert.Equal("Log in with Facebook", s.facebookTekst.text);
		Assert.Equal("Sign in with Google", s.googleTekst.text);

		Scena.Tapni(Nadji("FacebookSet"));
		Assert.Equal("FacebookSignIn", PoslednjiPoziv());
		Nadji("Komunikacija").SendMessage("UlogovaoSeNaFacebook", "");
		Assert.Equal("Log out of Facebook", s.facebookTekst.text);
		Scena.Tapni(Nadji("Google+Set"));
		Assert.Equal("GooglePlusSignIn", PoslednjiPoziv());
		Nadji("Komunikacija").SendMessage("UlogovaoSeNaGoogle", "");
		Assert.Equal("Sign out of Google", s.googleTekst.text);

		Scena.Tapni(Nadji("Language"));
		Assert.True(s.JezikEkran.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void PodesavanjaUIgriGaseMuzikuIgreIZvukePrekoZvuciHoldera()
	{
		Host.Level(4);
		PlayerPrefs.SetString("SetovanJezik", "ruski");
		ZvuciSkriptaGlavna zg = null;
		Host.Build(() =>
		{
			Scena.Kamera();
			Komunikacija k = PodesavanjaScena.Most(false);
			zg = Scena.Skripta<ZvuciSkriptaGlavna>("ZvuciHolder");
			zg.ZvuciSvi = PodesavanjaScena.Izvori(zg.gameObject, 4);
			zg.ZvuciKombo = zg.ZvuciRandom = new AudioSource[0];
			PodesavanjaScena.Podesavanja(k, false, zg.gameObject, zg.ZvuciSvi);
		});
		Scena.Tapni(Nadji("Music"));
		Assert.Equal(0f, zg.PozadinskaMuzika.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Scena.Tapni(Nadji("Music"));
		Assert.Equal(1f, zg.PozadinskaMuzika.volume);

		Scena.Tapni(Nadji("Sounds"));
		zg.gameObject.SendMessage("PustiZvuk", 2);
		Assert.Equal(0, zg.ZvuciSvi[2].plays);
		Assert.Null(Tekstura(Nadji("Language")));
		Assert.Equal(0, Host.ErrorCount);
	}

	// Mend: Settings' list had "koreanski" and "vietnamski" where JeziciEkran has "italijanski" and "vijetnamski".
	[Fact]
	public void PodesavanjaPokazujuZastavicuItalijanskogIVijetnamskog()
	{
		Settings s = PodesavanjaScena.Meni();
		Host.Frame();
		Nadji("Komunikacija").SendMessage("JezikIzSistemaJe", "italijanski");
		s.gameObject.SetActive(true);
		Assert.Equal("11", Tekstura(s.JeziciDugme));

		Scena.Tapni(Nadji("Language"));
		Scena.Tapni(Nadji("Zastavica15"));
		Scena.Tapni(Nadji("BackDugme"));
		s.gameObject.SetActive(true);
		Assert.Equal("15", Tekstura(s.JeziciDugme));
	}

	// M13
	[Fact]
	public void ZastavicaCuvaJezikIOdmahPrevodiArapskiObrnuto()
	{
		Settings s = PodesavanjaScena.Meni();
		Host.Frame();
		TextMesh[] t = Nadji("XMLParser").GetComponent<XMLParser>().Tekstovi;
		Assert.Equal("Log in with Facebook", t[0].text);
		Assert.Equal("Level", t[9].text);
		Assert.Equal("engleski 74", t[17].text);
		s.gameObject.SetActive(true);

		Scena.Tapni(Nadji("Language"));
		Scena.Tapni(Nadji("Zastavica7"));
		Assert.Equal("arapski", PlayerPrefs.GetString("SetovanJezik"));
		Assert.Equal("7", Tekstura(s.JeziciDugme));
		Assert.False(s.JezikEkran.activeSelf);
		Assert.Equal("koobecaF htiw ni goL", t[0].text);
		Assert.Equal("engleski 74", t[17].text);
		Assert.Equal("elgooG htiw ni ngiS", PlayerPrefs.GetString("GoogleTekstSignIn"));
		Assert.Equal("leveL", PlayerPrefs.GetString("LevelTekst"));

		Scena.Tapni(Nadji("Language"));
		Scena.Tapni(Nadji("Zastavica13"));
		Assert.Equal("srpski 74", t[17].text);
		Assert.Equal("srpski 1", t[10].text);
		Assert.Equal("Log out of Facebook", PlayerPrefs.GetString("FacebookTekstSignOut"));
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void DrugiParseriCitajuIzabraniJezikIObrcuArapski()
	{
		PlayerPrefs.SetString("JezikIzSistemaJe", "engleski");
		PlayerPrefs.SetString("SetovanJezik", "arapski");
		TextMesh[] druga = null, strip = null;
		Host.Build(() =>
		{
			XMLParserDruga d = Scena.Objekat("XMLParserDruga").AddComponent<XMLParserDruga>();
			druga = d.Tekstovi = PodesavanjaScena.Tekstovi(d.gameObject, 47);
			XMLParserStrip p = Scena.Objekat("XMLParserStrip").AddComponent<XMLParserStrip>();
			strip = p.Tekstovi = PodesavanjaScena.Tekstovi(p.gameObject, 13);
		});
		Host.Frame();
		Assert.Equal("arapski 78", druga[29].text);
		Assert.Equal("13 ikspara", druga[30].text);
		Assert.Equal("16 ikspara", strip[0].text);
		Assert.Equal("leveL", PlayerPrefs.GetString("LevelTekst"));
		Assert.Equal(0, Host.ErrorCount);
	}

	// M14
	[Fact]
	public void KreditiSeVrteVukuSeIVracajuNaPrviEkran()
	{
		EkranCredits c = null;
		Host.Build(() =>
		{
			Scena.Kamera();
			c = Scena.Objekat("CreditsEkran").AddComponent<EkranCredits>();
			c.ZvukGame = PodesavanjaScena.Zvuci().gameObject;
			c.PrviEkran = Scena.Objekat("PrviEkran", null, false);
			c.MonsteriInterfejs = Scena.Objekat("MonsteriInterfejs");
			c.BackDugme = Scena.Dugme("BackDugme", c.gameObject, -9, 5);
			Scena.Popuni(c);
		});
		Assert.False(c.MonsteriInterfejs.activeSelf);
		Host.Run(1);
		float y = c.Tekstovi.transform.localPosition.y;
		Assert.InRange(y, 0.4f, 0.5f);

		Host.PointerDown(640, 360);
		Host.Frame();
		Host.PointerMove(640, 360 + 6 * 720 / 13f);
		Host.Frame();
		Assert.InRange(c.Tekstovi.transform.localPosition.y, y + 5.9f, y + 6.1f);
		Host.PointerUp();
		Host.Run(1);
		Assert.InRange(c.Tekstovi.transform.localPosition.y, y + 11, y + 11.5f);

		Scena.Tapni(c.BackDugme);
		Assert.False(c.gameObject.activeSelf);
		Assert.True(c.PrviEkran.activeSelf && c.MonsteriInterfejs.activeSelf);
		c.PrviEkran.SetActive(false);
		c.gameObject.SetActive(true);
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.True(c.PrviEkran.activeSelf && !c.gameObject.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void ParadaMonsteraHodaIKreceIspocetkaZajedno()
	{
		MonsteriInterfejs m = null;
		Host.Build(() => m = Scena.Skripta<MonsteriInterfejs>("MonsteriInterfejs"));
		Host.Frame();
		Assert.True(m.dete.animation.IsPlaying("WalkNoge") && m.dete.animation.IsPlaying("WalkRuke"));
		Host.Run(200);
		Assert.InRange(m.Kraljica.transform.position.x, -34.1f, -33.9f);
		Assert.True(m.Nek.transform.position.x > -22);
		float kraljica = m.Kraljica.transform.position.x;
		Host.Frame();
		Assert.Equal(kraljica, m.Kraljica.transform.position.x);
		Host.Run(5);
		Assert.InRange(m.Jaje.transform.position.x, 29, 30.5f);
		Assert.InRange(m.Nek.transform.position.x, 37, 38.5f);
		Assert.InRange(m.Kraljica.transform.position.x, 22.5f, 24.5f);
	}

	// M15
	[Fact]
	public void PrijavaNaFacebookPaNaGoogleVodiNaGlavniEkran()
	{
		Komunikacija k = PodesavanjaScena.Prijave();
		k.FacebookEkran.SetActive(true);
		Scena.Tapni(Nadji("LogInDugme"));
		Assert.Equal("FacebookSignIn", PoslednjiPoziv());
		k.gameObject.SendMessage("UlogovaoSeNaFacebook", "");
		Assert.False(k.FacebookEkran.activeSelf);
		Assert.True(k.GoogleEkran.activeSelf);

		Scena.Tapni(Nadji("LogInDugme"));
		Assert.Equal("GooglePlusSignIn", PoslednjiPoziv());
		k.gameObject.SendMessage("UlogovaoSeNaGoogle", "");
		Assert.False(k.GoogleEkran.activeSelf);
		Assert.True(k.PrviEkran.activeSelf);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void LeaderBoardPrijavaINazadSaPromptova()
	{
		Komunikacija k = PodesavanjaScena.Prijave();
		k.LeaderBoardEkran.SetActive(true);
		Scena.Tapni(Nadji("LogInDugme"));
		Assert.Equal("GooglePlusSignIn", PoslednjiPoziv());
		k.gameObject.SendMessage("UlogovaoSeNaGoogle", "");
		Assert.True(k.PrviEkran.activeSelf && !k.LeaderBoardEkran.activeSelf);

		foreach (GameObject ekran in new[] { k.FacebookEkran, k.GoogleEkran, k.LeaderBoardEkran })
		{
			k.PrviEkran.SetActive(false);
			ekran.SetActive(true);
			Scena.Tapni(Nadji("BackDugme"));
			Assert.True(k.PrviEkran.activeSelf && !ekran.activeSelf);
			k.PrviEkran.SetActive(false);
			ekran.SetActive(true);
			Host.KeyUp(KeyCode.Escape);
			Host.Frame();
			Assert.True(k.PrviEkran.activeSelf && !ekran.activeSelf);
		}
		Assert.Equal(0, Host.ErrorCount);
	}

	// M16
	[Fact]
	public void ZvuciMenijaSviraSamoSaZvukomIVibrirajuZaKlik()
	{
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("Vibration", 1);
		ZvuciPrviMeni z = null;
		AudioSource muzika = null;
		Host.Build(() =>
		{
			z = PodesavanjaScena.Zvuci();
			muzika = Scena.Objekat("Muzika").AddComponent<AudioSource>();
			muzika.gameObject.AddComponent<ZaPozadinskuMuzikuPrvaScena>();
		});
		Assert.Equal(0f, muzika.volume);
		Assert.Equal(1, muzika.plays);
		Host.Frame();
		z.gameObject.SendMessage("PustiZvuk", 1);
		z.gameObject.SendMessage("PustiZvuk", 2);
		Assert.Equal(1, z.ZvuciSvi[1].plays);
		Assert.Equal(1, z.ZvuciSvi[2].plays);
		Assert.Equal(new[] { 10 }, TouchSense.OdigraniEfekti);

		PlayerPrefs.SetInt("Sounds", 0);
		PlayerPrefs.SetInt("Vibration", 0);
		z.gameObject.SendMessage("PustiZvuk", 1);
		Assert.Equal(1, z.ZvuciSvi[1].plays);
		Assert.Single(TouchSense.OdigraniEfekti);
	}

	// M17
	[Fact]
	public void ZimskiAtlasPoDatumuANormalanSeVracaUPrvojSceni()
	{
		DateTime d = DateTime.Now;
		bool zima = (d.Month == 12 && d.Day > 20) || (d.Month == 1 && d.Day < 5);
		Material atlas = new Material();
		Shader adreno = new Shader();
		Material[] materijali = { new Material() };
		SystemInfo.device = "Adreno (TM) 200";
		foreach (int nivo in new[] { 4, 2 })
		{
			Host.Level(nivo);
			Host.Build(() =>
			{
				SkriptaZaSredjivanjeMaterijala m = Scena.Objekat("Materijali" + nivo).AddComponent<SkriptaZaSredjivanjeMaterijala>();
				m.matZaAtlas2 = atlas;
				m.materijali = materijali;
				m.ZaAdreno200 = adreno;
			});
			Host.Frame();
			string ocekivan = zima ? "atlas-button-2z" : nivo == 2 ? "atlas-button-2" : null;
			Assert.Equal(ocekivan, atlas.mainTexture == null ? null : atlas.mainTexture.name);
		}
		Assert.Same(adreno, materijali[0].shader);
	}

	[Fact]
	public void AtlasISkriptaZaBojeSlazuUVKvadrataIUklanjajuSe()
	{
		MeshFilter a = null, b = null;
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
		Assert.Equal(new[] { new Vector2(0.25f, 0.375f), new Vector2(0.5f, 0.375f), new Vector2(0.25f, 0.5f), new Vector2(0.5f, 0.5f) }, a.mesh.uv);
		Assert.Equal(new[] { new Vector2(0.5f, 0.25f), new Vector2(0.75f, 0.25f), new Vector2(0.5f, 0.75f), new Vector2(0.75f, 0.75f) }, b.mesh.uv);
		Assert.Null(a.gameObject.GetComponent<Atlas>());
		Assert.Null(b.gameObject.GetComponent<SkriptaZaBoje1>());
	}
}
