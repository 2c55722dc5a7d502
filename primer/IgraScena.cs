// The gameplay scene (Glavna2): the player, the monster holder with the weapons controller and the scorekeeper,
// the spawner and the crates (off until the tutorial ends), the tutorial, the death and end screens, the pause
// menu with the settings and the tuning panels, the sounds, the HUD with its low-health blink, the texts' parser,
// the backgrounds and the camera that follows the player, joined by the names and fields the scripts use.
using System;
using System.Reflection;
using UnityEngine;

public class IgraScena
{
	public PomerajBrusa brus;
	public HealthScript health;
	public GameObject holder;
	public ZaOruzjePucanjeMonstere oruzja;
	public TestSkriptaZaKraj kraj;
	public ZvuciSkriptaGlavna zvuci;
	public SkriptaZaOruzja kutije;
	public UmreoSkripta umreo;
	public GameObject hud, prefabi;
	public InstancirajMonstere instanciraj;
	public TutorialSkripta tutorijal;

	/// <summary>The monster scripts of the 13 types, in type order (type = index + 1), and their endless pools.</summary>
	public static readonly Type[] TipoviMonstera = { typeof(JajeKontroler), typeof(NekSkripta), typeof(ZombiUpravljanje),
		typeof(OktopodKontroler), typeof(OsmookoUpravljanje), typeof(CetvororukiUpravljanje), typeof(BolegUpravljanje),
		typeof(PaukKontroler), typeof(ZmijaUpravljanje), typeof(KiklopUpravljanje), typeof(KraljicaUpravljanje),
		typeof(ParnaKontroler), typeof(DoktorUpravljanje) };
	public static readonly string[] Tatkovi = { "TatkoZaEndless01jaje", "TatkoZaEndless02nek", "TatkoZaEndless03zombi",
		"TatkoZaEndless04oktropod", "TatkoZaEndless05osmooko", "TatkoZaEndless06cetvororuki", "TatkoZaEndless07boleg",
		"TatkoZaEndless08gusenica_pauk", "TatkoZaEndless09zmija", "TatkoZaEndless10kiklop", "TatkoZaEndless11kraljica",
		"TatkoZaEndless12parna", "TatkoZaEndless13doktor" };
	public GameObject posle, pauza;

	/// <summary>The level's builder; the scene's objects as the level's scripts find them.</summary>
	public static IgraScena Glavna2()
	{
		IgraScena s = new IgraScena();
		s.Gradi();
		s.GradiTutorijal();
		s.Ekrani();
		s.KameraPrati();
		return s;
	}

	void Gradi()
	{
		Scena.Kamera();
		hud = Scena.Objekat("HUD");
		prefabi = Scena.Objekat("Prefabi");
		Komunikacija komunikacija = Scena.Skripta<Komunikacija>("Komunikacija", null, false);
		komunikacija.PrvaScena = false;

		zvuci = Scena.Skripta<ZvuciSkriptaGlavna>("Zvuci");
		health = Scena.Skripta<HealthScript>("HealthCeo", hud);
		foreach (GameObject bar in new GameObject[] { health.Bar1, health.Bar2, health.Bar3, health.Bar4, health.Bar5, health.Bar6, health.Bar7 })
			foreach (string stanje in new string[] { "Stanje0%", "Stanje20%", "Stanje40%", "Stanje60%", "Stanje80%", "Stanje100%" })
				Scena.Objekat(stanje, bar);
		// The low-health blink: each bar's lights, lit one at a time, under the holder that shows them.
		foreach (GameObject t in new GameObject[] { health.trepkanje1, health.trepkanje2, health.trepkanje3, health.trepkanje4,
			health.trepkanje5, health.trepkanje6, health.trepkanje7 })
		{
			t.transform.parent = health.trepkanjeHolder.transform;
			for (int i = 0; i < 3; i++) Scena.Objekat("Svetlo" + i, t, false);
			t.AddComponent<TrepkanjeHealth>();
		}

		holder = Scena.Objekat("Monsteri");
		kraj = holder.AddComponent<TestSkriptaZaKraj>();
		oruzja = holder.AddComponent<ZaOruzjePucanjeMonstere>();
		kraj.zvuci = zvuci;
		// The spawner is off until the tutorial ends (TutorialSkripta.KrajTutorijala switches it on).
		instanciraj = Scena.Skripta<InstancirajMonstere>("InstancirajMonstera", null, false);
		instanciraj.TatkoNaSvi = holder;
		instanciraj.PrefabMonstera = new GameObject[13];
		for (int i = 0; i < 13; i++) instanciraj.PrefabMonstera[i] = NoviMonstrum(TipoviMonstera[i], prefabi).gameObject;
		instanciraj.gameObject.SetActive(false);
		kraj.InstancirajMonstera = instanciraj.gameObject;
		foreach (string ime in Tatkovi) Scena.Objekat(ime);
		oruzja.DugmePucaj = Scena.Dugme("DugmePucaj", hud, 10, -5).transform;
		oruzja.DugmeMenjajOruzja = Scena.Dugme("DugmeMenjajOruzja", hud, 8, -5).transform;
		oruzja.DugmeBoosterMacevi = Scena.Dugme("DugmeBoosterMacevi", hud, 2, -5).transform;
		oruzja.DugmeBoosterStit = Scena.Dugme("DugmeBoosterStit", hud, 0, -5).transform;
		oruzja.DugmeBoosterHeal = Scena.Dugme("DugmeBoosterHeal", hud, -2, -5).transform;
		oruzja.OruzjaHUD = Scena.Skripta<MenjanjeOruzjaHud>("OruzjaHUD", hud);
		Array.Resize(ref oruzja.OruzjaHUD.OruzjaHUD, 11);
		Scena.Popuni(kraj);
		Scena.Popuni(oruzja);
		// The holder's children are the monsters: what was made for its fields goes to the HUD.
		while (holder.transform.childCount > 0) holder.transform.GetChild(0).parent = hud.transform;

		GameObject igrac = Scena.Objekat("BrusCeo");
		brus = igrac.AddComponent<PomerajBrusa>();
		brus.zvuci = zvuci;
		brus.HealthHUD = health.gameObject;
		brus.BrusMaterijal = new Material();
		brus.Boje = new Color[13];
		brus.DugmeLevo = Scena.Dugme("DugmeLevo", hud, -10, -5).transform;
		brus.DugmeDesno = Scena.Dugme("DugmeDesno", hud, -8, -5).transform;
		Scena.Popuni(brus);
		Scena.Objekat("Efekat", brus.OziviEfekat, false);
		// Hidden in the scene until the player is hit, shielded or healed; Stiven's extra part shows for him.
		foreach (GameObject skriven in new GameObject[] { brus.CrveniOkvir, brus.StitGame, brus.ParticleHeal, brus.Delovi2[25] })
			skriven.SetActive(false);
		brus.tempZaAnimaciju.transform.parent = null;
		brus.PivotZaBarBoosterStit.transform.localScale = new Vector3(5, 1, 1);

		kutije = Scena.Skripta<SkriptaZaOruzja>("KontrolerZaOruzja", null, false);
		kutije.TatkoNaSvi = holder;
		kutije.Igrac = igrac;
		kutije.GranicaIgralistaLevo = -96;
		// The playfield gives the 63 crate slots (x -93 .. 93) that SkriptaZaOruzja counts on.
		kutije.GranicaIgralistaDesno = 94;
		kutije.PrefabKutije = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			kutije.PrefabKutije[i] = Scena.Objekat("Kutija" + i, prefabi);
			Scena.Objekat("Pad", kutije.PrefabKutije[i]).AddComponent<CekajIDeaktivirajKutiju>();
		}
		Scena.Popuni(kutije);

		umreo = Scena.Skripta<UmreoSkripta>("UmreoEkran", null, false);
		umreo.zvuci = zvuci;
		umreo.HealthHUD = health.gameObject;
		umreo.Brus = igrac;
		umreo.MonsteriHolder = holder;
		umreo.KomunikacijaGame = komunikacija.gameObject;
		komunikacija.UmreoEkran = umreo.gameObject;
		Scena.Popuni(umreo);
		prefabi.SetActive(false);

		XMLParserDruga parser = Scena.Objekat("XMLParserDruga").AddComponent<XMLParserDruga>();
		parser.Tekstovi = Scena.Tekstovi(parser.gameObject, 47);
		Scena.Materijali();
		// The backgrounds: the level's textures and props, the back layer moving with the player.
		PodesiPozadinu pozadine = Scena.Skripta<PodesiPozadinu>("Pozadine");
		pozadine.PozadineIspred = new Material[7];
		pozadine.PozadineIza = new Material[7];
		for (int i = 0; i < 7; i++)
		{
			pozadine.PozadineIspred[i] = new Material();
			pozadine.PozadineIza[i] = new Material();
		}
		foreach (GameObject g in new GameObject[] { pozadine.Nivo2, pozadine.Nivo3, pozadine.Nivo4, pozadine.Nivo9, pozadine.Nivo12,
			pozadine.MaskaZaRonjenje })
			g.SetActive(false);
		Scena.Objekat("SvePozadineIza", pozadine.gameObject).AddComponent<PozadinaParalax>().Igrac = igrac.transform;
	}

	/// <summary>The level's end and the pause as UmreoEkran and the pause button reach them: the HUD score
	/// (its editor text "0"), the screens after the level, hidden under SviEkraniPosle, the pause button
	/// `Pauza` with its menu, and the tuning panels as the camera's fifth child.</summary>
	void Ekrani()
	{
		GameObject zvuk = zvuci.gameObject;
		GameObject komunikacija = umreo.KomunikacijaGame;
		kraj.ScoreExperience.text = "0";
		umreo.Experience = kraj.ScoreExperience;
		umreo.HUD = hud;
		posle = Scena.Objekat("SviEkraniPosle");
		umreo.SviEkraniPosle = posle;
		ProsaoNivoEkran prosao = Ekran<ProsaoNivoEkran>("ProsaoEkran", "ContinueDugme", "RestartDugme", "LevelsDugme");
		UmreoSigurnoEkran nije = Ekran<UmreoSigurnoEkran>("NijeProsaoEkran", "RestartDugme", "LevelsDugme");
		HighscoreEkran rekord = Ekran<HighscoreEkran>("HighScoreEkran", "ContinueDugme", "xDugme", "FacebookDugme");
		TweetEkran tvit = Ekran<TweetEkran>("TweetEkran", "TweetDugme", "NoTnxDugme", "xDugme");
		FacebookLike lajk = Ekran<FacebookLike>("LikeEkran", "LikeDugme", "NoTnxDugme", "xDugme");
		RateEkran rejt = Ekran<RateEkran>("RateEkran", "RateDugme", "NoTnxDugme", "xDugme");
		OtkljucanStiven stiven = Ekran<OtkljucanStiven>("EkranDaJeOtkljucanStiven", "xDugmeStiven");
		prosao.ContinueDugme = prosao.transform.GetChild(0).gameObject;
		prosao.EkranDaJeOtkljucanStiven = stiven.gameObject;
		stiven.ProsaoNivoEkran = prosao.gameObject;
		prosao.ZvukGame = nije.ZvukGame = rekord.ZvukGame = tvit.ZvukGame = lajk.ZvukGame = rejt.ZvukGame = stiven.ZvukGame = zvuk;
		umreo.ProsaoEkran = rekord.ProsaoLevelEkran = tvit.ProsaoEkran = lajk.ProsaoEkran = rejt.ProsaoEkran = prosao.gameObject;
		umreo.NijeProsaoEkran = rekord.NijeProsaoEkran = tvit.NijeProsaoEkran = lajk.NijeProsaoEkran = rejt.NijeProsaoEkran = nije.gameObject;
		umreo.HighScoreEkran = rekord.gameObject;
		umreo.TweetEkran = rekord.TweetEkran = tvit.gameObject;
		umreo.LikeEkran = rekord.LikeEkran = lajk.gameObject;
		umreo.RateEkran = rekord.RateEkran = rejt.gameObject;
		rekord.Brus = brus.gameObject;
		rekord.MonsteriSvi = holder;
		foreach (MonoBehaviour e in new MonoBehaviour[] { prosao, nije, rekord, tvit, lajk, rejt, stiven })
		{
			Scena.Popuni(e);
			e.gameObject.SetActive(false);
		}

		OtvoriPauzu otvori = Scena.Skripta<OtvoriPauzu>("Pauza", null, false);
		pauza = otvori.gameObject;
		Scena.Dugme("PauzaDugme6", pauza, 10, 5);
		PauseMenu meni = Scena.Skripta<PauseMenu>("PauseMenu", pauza, false);
		string[] dugmad = { "ResumeDugme", "RestartDugme", "MainMenuDugme", "SettingsDugme", "xDugme5", "ZPodesavanjaDugme" };
		for (int i = 0; i < dugmad.Length; i++) Scena.Dugme(dugmad[i], meni.gameObject, 3 * i - 7.5f, 2, -1, 1.5f);
		otvori.Dete = meni.gameObject;
		meni.SoundHolder = zvuk;
		meni.KomunikacijaGame = komunikacija;
		Settings podesavanja = Scena.Podesavanja(Scena.Objekat("Settings", pauza), false, zvuci.ZvuciSvi);
		podesavanja.ZvuciHolder = zvuk;
		Scena.Popuni(podesavanja);
		podesavanja.gameObject.SetActive(false);
		meni.Settings = komunikacija.GetComponent<Komunikacija>().SettingsEkran = podesavanja.gameObject;
		umreo.Pauza = umreo.HolderZaPauzu = pauza;

		GameObject kamera = Camera.main.gameObject;
		for (int i = 0; i < 4; i++) Scena.Objekat("KameraDeo" + i, kamera);
		TestTempMatematika paneli = Scena.Skripta<TestTempMatematika>("PodesavanjaTest", kamera, false);
		paneli.OsnovniHolder = Scena.Objekat("OsnovniHolder", paneli.gameObject);
		paneli.DugmePodesavanjaOruzja = Scena.Dugme("DugmePodesavanjaOruzja", paneli.OsnovniHolder, -3, 0).transform;
		paneli.DugmePodesavanjaMonstera = Scena.Dugme("DugmePodesavanjaMonstera", paneli.OsnovniHolder, 0, 0).transform;
		paneli.DugmeClosePodesavanja = Scena.Dugme("DugmeClosePodesavanja", paneli.gameObject, 3, 0).transform;
		paneli.PauzaHolder = meni.gameObject;
		Scena.Popuni(paneli);
		Panel<TestPodesavanjaOruzja>(paneli.HolderPodesavanjaOruzja, paneli.OsnovniHolder, 10, "DugmiciMinusVerovatnoce",
			"TekstoviVerovatnoce", "DugmiciPlusVerovatnoce").poruka.text = string.Empty;
		Panel<TestPodesavanjaMonstera>(paneli.HolderPodesavanjaMonstera, paneli.OsnovniHolder, 13,
			"DugmiciMinusZaBrojMonsteraPoTipu", "brojMonsteraPoTipu", "DugmiciPlusZaBrojMonsteraPoTipu",
			"DugmiciMinusZaPauzeIzmedjuTalasa", "PauzeIzmedjuTalasa", "DugmiciPlusZaPauzeIzmedjuTalasa",
			"DugmiciMinusZaBrojMonsteraPoTalasu", "brojMonsteraPoTalasu", "DugmiciPlusZaBrojMonsteraPoTalasu");
		paneli.HolderPodesavanjaOruzja.SetActive(false);
		paneli.HolderPodesavanjaMonstera.SetActive(false);
		paneli.gameObject.SetActive(false);
		meni.gameObject.SetActive(false);
	}

	/// <summary>A tuning panel on its holder, in front of the pause: a row for each entry with the columns of buttons and
	/// numbers named, then its other buttons (the level's paging, save) in a row below; the rest as Popuni makes it.</summary>
	static T Panel<T>(GameObject holder, GameObject osnovni, int redova, params string[] kolone) where T : MonoBehaviour, new()
	{
		T p = holder.AddComponent<T>();
		for (int k = 0; k < kolone.Length; k++)
		{
			FieldInfo f = typeof(T).GetField(kolone[k]);
			bool tekst = f.FieldType == typeof(TextMesh[]);
			Array niz = Array.CreateInstance(f.FieldType.GetElementType(), redova);
			for (int i = 0; i < redova; i++)
			{
				GameObject go = tekst ? Scena.Objekat(kolone[k] + i, holder) : Scena.Dugme(kolone[k] + i, holder, 0, 0, 0, 0.8f);
				go.transform.position = new Vector3(-10 + 1.2f * k, 5.4f - 0.9f * i, -1);
				niz.SetValue(tekst ? (object)go.AddComponent<TextMesh>() : go.transform, i);
			}
			f.SetValue(p, niz);
		}
		int j = 0;
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Transform)) f.SetValue(p, Scena.Dugme(f.Name, holder, 2 + 2.5f * j++, -5, -1).transform);
		typeof(T).GetField("OsnovniHolder").SetValue(p, osnovni);
		return Scena.Popuni(p);
	}

	// A screen after the level with its buttons in a row.
	T Ekran<T>(string ime, params string[] dugmad) where T : MonoBehaviour, new()
	{
		T e = Scena.Skripta<T>(ime, posle, false);
		for (int i = 0; i < dugmad.Length; i++) Scena.Dugme(dugmad[i], e.gameObject, 4 * i - 4, -2, -1, 1.5f);
		return e;
	}

	/// <summary>Prati on the camera, which hangs under the holder that shakes it and carries the HUD, the
	/// pause and the screens after the level; the left buttons in DugmiciSveLevo, the door `Vrata`.</summary>
	void KameraPrati()
	{
		Transform kamera = Camera.main.transform;
		kamera.parent = Scena.Objekat("KameraTresac").transform;
		hud.transform.parent = pauza.transform.parent = posle.transform.parent = kamera;
		Prati prati = kamera.gameObject.AddComponent<Prati>();
		prati.Igrac = brus.gameObject;
		prati.HealthCeo = health.gameObject;
		prati.Vrata = Scena.Objekat("Vrata");
		prati.DugmiciSveLevo = Scena.Objekat("DugmiciSveLevo", hud);
		prati.DugmiciSveLevo.transform.position = new Vector3(-11, 0, 0);
		brus.DugmeLevo.parent = brus.DugmeDesno.parent = prati.DugmiciSveLevo.transform;
		prati.DugmiciSveDesno = Scena.Objekat("DugmiciSveDesno", hud);
		Scena.Objekat("Nebo", kamera.gameObject).AddComponent<PomerajSeKaoKamera>().Kamera = Camera.main;
		Scena.Popuni(prati);
	}

	void GradiTutorijal()
	{
		tutorijal = Scena.Skripta<TutorialSkripta>("TutorialIOstalo", null, false);
		tutorijal.ObjekatZaInstanciranjeMonstera = instanciraj.gameObject;
		tutorijal.ObjekatZaInstanciranjeOruzja = kutije.gameObject;
		kutije.gameObject.SetActive(false);
		tutorijal.ObjekatZaOruzjaPucanjeMonstere = holder;
		tutorijal.Igrac = brus.gameObject;
		tutorijal.TatkoNaOruzja = Scena.Objekat("TatkoNaOruzja").transform;
		tutorijal.tutorialKutija = Scena.Objekat("TutorialKutija", prefabi);
		Scena.Objekat("Pad", tutorijal.tutorialKutija);
		ZombiUpravljanje zombi = (ZombiUpravljanje)NoviMonstrum(typeof(ZombiUpravljanje), prefabi);
		zombi.Health = 2;
		tutorijal.tutorialNeprijatelj = zombi.gameObject;
		tutorijal.DugmeLevo = brus.DugmeLevo;
		tutorijal.DugmeDesno = brus.DugmeDesno;
		tutorijal.DugmePucaj = oruzja.DugmePucaj;
		tutorijal.DugmeMenjajOruzja = oruzja.DugmeMenjajOruzja;
		tutorijal.DugmeBoosterMacevi = oruzja.DugmeBoosterMacevi;
		tutorijal.DugmeBoosterStit = oruzja.DugmeBoosterStit;
		tutorijal.DugmeBoosterHeal = oruzja.DugmeBoosterHeal;
		tutorijal.DugmeSkipTutorial = Scena.Dugme("DugmeSkipTutorial", hud, 6, 5);
		Scena.Popuni(tutorijal);
		tutorijal.Dijalog.SetActive(false);
	}

	// A monster's parts that the scene keeps hidden until a hit, an attack, a blink or its death shows them.
	static readonly string[] SkriveniDelovi = { "Pukotina", "JajeNaOko", "Splat", "KrvaviDeo", "zParcici", "Rana", "Ruke2", "Ruke3",
		"RukaO1", "RukaO2", "ZatvorenoOko" };

	/// <summary>A monster with the script tip under roditelj, its parts and effects made for its fields, Health 10.</summary>
	public static MonoBehaviour NoviMonstrum(Type tip, GameObject roditelj)
	{
		MonoBehaviour m = (MonoBehaviour)typeof(Scena).GetMethod("Skripta").MakeGenericMethod(tip).Invoke(null, new object[] { tip.Name, roditelj, true });
		foreach (FieldInfo f in tip.GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(GameObject))
			{
				GameObject deo = (GameObject)f.GetValue(m);
				if (deo.GetComponent<ParticleSystem>() == null) deo.AddComponent<ParticleSystem>();
				if (Array.IndexOf(SkriveniDelovi, f.Name) >= 0) deo.SetActive(false);
			}
		tip.GetField("Health").SetValue(m, 10);
		return m;
	}

	/// <summary>A tap held on a button for a number of frames, then released.</summary>
	public static void Drzi(Transform dugme, int frejmova)
	{
		Vector3 p = Scena.NaEkranu(dugme.gameObject);
		Host.PointerDown(p.x, p.y);
		for (int i = 0; i < frejmova; i++) Host.Frame();
		Host.PointerUp();
		Host.Frame();
	}
}
