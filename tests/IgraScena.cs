// The gameplay scene (Glavna2) as the tests need it: the player, the monster holder with the weapons
// controller and the scorekeeper, the crates, the death screen, the sounds and the HUD buttons, joined by the
// names and fields the scripts use.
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

	/// <summary>Builds the scene for level nivo with character karakter (1 Brus, 2 Stiven); a frame runs Start.</summary>
	public static IgraScena Napravi(int nivo = 1, int karakter = 1)
	{
		PlayerPrefs.SetInt("nivo", nivo);
		PlayerPrefs.SetInt("Karakter", karakter);
		IgraScena s = new IgraScena();
		Host.Level(4);
		Host.Build(delegate { s.Gradi(); });
		Host.Frame();
		return s;
	}

	/// <summary>As Napravi, with the tutorial object TutorialIOstalo; the crates stay off until it ends.</summary>
	public static IgraScena SaTutorijalom(int nivo = 1)
	{
		PlayerPrefs.SetInt("nivo", nivo);
		PlayerPrefs.SetInt("Karakter", 1);
		IgraScena s = new IgraScena();
		Host.Level(4);
		Host.Build(delegate { s.Gradi(); s.GradiTutorijal(); });
		Host.Frame();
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
		brus.tempZaAnimaciju.transform.parent = null;
		brus.PivotZaBarBoosterStit.transform.localScale = new Vector3(5, 1, 1);

		kutije = Scena.Skripta<SkriptaZaOruzja>("KontrolerZaOruzja", null, false);
		kutije.TatkoNaSvi = holder;
		kutije.Igrac = igrac;
		kutije.GranicaIgralistaLevo = -96;
		kutije.GranicaIgralistaDesno = 96;
		kutije.PrefabKutije = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			kutije.PrefabKutije[i] = Scena.Objekat("Kutija" + i, prefabi);
			Scena.Objekat("Pad", kutije.PrefabKutije[i]);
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
	}

	/// <summary>A monster with script T, on the holder at x, its parts and effects made for its fields.</summary>
	public T Monstrum<T>(float x) where T : MonoBehaviour, new()
	{
		T m = null;
		Host.Build(delegate
		{
			m = Scena.Skripta<T>(typeof(T).Name, holder);
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(GameObject) && ((GameObject)f.GetValue(m)).GetComponent<ParticleSystem>() == null)
					((GameObject)f.GetValue(m)).AddComponent<ParticleSystem>();
			m.transform.position = new Vector3(x, 0, 0);
		});
		return m;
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
		tutorijal.DugmeSkipTutorial = Scena.Dugme("DugmeSkipTutorial", hud, 10, 5);
		Scena.Popuni(tutorijal);
	}

	/// <summary>A monster with the script tip under roditelj, its parts and effects made for its fields, Health 10.</summary>
	public static MonoBehaviour NoviMonstrum(Type tip, GameObject roditelj)
	{
		MonoBehaviour m = (MonoBehaviour)typeof(Scena).GetMethod("Skripta").MakeGenericMethod(tip).Invoke(null, new object[] { tip.Name, roditelj, true });
		foreach (FieldInfo f in tip.GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(GameObject) && ((GameObject)f.GetValue(m)).GetComponent<ParticleSystem>() == null)
				((GameObject)f.GetValue(m)).AddComponent<ParticleSystem>();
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
