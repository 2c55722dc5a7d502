using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TalasiTestovi : Osnova
{
	/// <summary>The next launch: the engine starts over, the saved prefs stay.</summary>
	static void NovoPokretanje()
	{
		Dictionary<string, object> prefs = new Dictionary<string, object>(PlayerPrefs.values);
		Host.Reset();
		foreach (KeyValuePair<string, object> p in prefs) PlayerPrefs.values[p.Key] = p.Value;
	}

	static List<GameObject> Aktivni(IgraScena s)
	{
		List<GameObject> l = new List<GameObject>();
		foreach (Transform t in Enumerable.Range(0, s.holder.transform.childCount).Select(i => s.holder.transform.GetChild(i)))
			if (t.gameObject.activeSelf) l.Add(t.gameObject);
		return l;
	}

	static void Ubij(IEnumerable<GameObject> monsteri)
	{
		foreach (GameObject m in monsteri.ToList()) m.SendMessage("Damage", new Vector2(100, 0));
	}

	static List<GameObject> PaleKutije(IgraScena s)
	{
		return s.kutije.KutijeZaOruzja.Where(k => k != null && k.transform.GetChild(0).gameObject.activeSelf).ToList();
	}

	static bool Pobedio() { return Host.ActivityCalls.Any(p => p.Key == "FlurryEventZavrsioNivo"); }

	// G4
	[Fact]
	public void KutijeSeSejuJednomPadajuKodIgracaIDajuMuniciju()
	{
		IgraScena s = Glavna2.Napravi();
		Assert.Equal(new int[] { 0, 55, 10, 25, 10, 0 }, PlayerPrefsX.GetIntArray("OruzjaVer0").Take(6));
		List<GameObject> kutije = s.kutije.KutijeZaOruzja.Where(k => k != null).ToList();
		Assert.Equal(63, kutije.Count);
		Assert.Equal(-93, kutije[0].transform.position.x);
		Assert.Equal(93, kutije[62].transform.position.x);

		// The tuning panel saved level 1's odds as all crates of type 3; the next launch reads them back.
		int[] red = new int[13];
		red[3] = 100;
		PlayerPrefsX.SetIntArray("OruzjaVer0", red);
		NovoPokretanje();
		s = Glavna2.Napravi();
		Assert.All(s.kutije.KutijeZaOruzja.Where(k => k != null), k => Assert.Equal("Kutija3(Clone)", k.name));

		Host.Run(4.9f);
		Assert.Empty(PaleKutije(s));
		Host.Run(0.2f);
		GameObject kutija = PaleKutije(s).Single();
		Transform pad = kutija.transform.GetChild(0);
		Assert.Contains("Pad", pad.animation.played);
		// It falls at its own slot (its fall clip ends there, on the ground); the player walks up to it.
		Assert.Equal(kutija.transform.position.x, pad.position.x);
		Assert.InRange(pad.position.x, -31, 31);
		Transform dugme = pad.position.x > s.brus.transform.position.x ? s.brus.DugmeDesno : s.brus.DugmeLevo;
		for (int i = 0; i < 40 && pad.gameObject.activeSelf; i++) IgraScena.Drzi(dugme, 5);
		Assert.False(pad.gameObject.activeSelf);
		Assert.InRange(s.brus.transform.position.x - pad.position.x, -3, 3);
		Scena.Tapni(s.oruzja.DugmeMenjajOruzja.gameObject);
		Assert.Equal("20", s.oruzja.MunicijaBeli.text);
	}

	[Fact]
	public void PosleNeuspehaKutijePadajuCesce()
	{
		// Two failures of level 1, as UmreoSigurnoEkran counts them: 5 s between drops become 4.5 s.
		PlayerPrefs.SetInt("Olaksaj1", 2);
		IgraScena s = Glavna2.Napravi();
		Host.Run(4.4f);
		Assert.Empty(PaleKutije(s));
		Host.Run(0.2f);
		Assert.Single(PaleKutije(s));
	}

	/// <summary>Level 1 and a tuning panel opened from the pause menu: pause, the panels' button, the panel's.</summary>
	static TestTempMatematika Panel(string dugme)
	{
		Glavna2.Napravi();
		foreach (string ime in new[] { "PauzaDugme6", "ZPodesavanjaDugme", dugme }) MeniScena.Tapni(ime);
		return Camera.main.transform.GetChild(4).GetComponent<TestTempMatematika>();
	}

	[Fact]
	public void PodesavanjaOruzjaCuvajuSamoZbir100()
	{
		TestPodesavanjaOruzja p = Panel("DugmePodesavanjaOruzja").HolderPodesavanjaOruzja.GetComponent<TestPodesavanjaOruzja>();
		Assert.Equal("55", p.TekstoviVerovatnoce[0].text);
		Assert.Equal("10", p.TekstoviVerovatnoce[1].text);

		Scena.Tapni(p.DugmiciPlusVerovatnoce[0].gameObject);
		Assert.Equal("56", p.TekstoviVerovatnoce[0].text);
		Vector3 save = Scena.NaEkranu(p.DugmeSaveAndExit.gameObject);
		Host.PointerDown(save.x, save.y);
		Host.Frame();
		Assert.Equal("zbir verovatnoca je 101, smanji za 1", p.poruka.text);
		Host.PointerUp();
		Host.Frame();
		Assert.True(p.gameObject.activeSelf);
		Assert.Equal(55, PlayerPrefsX.GetIntArray("OruzjaVer0")[1]);

		Scena.Tapni(p.DugmiciMinusVerovatnoce[1].gameObject);
		Scena.Tapni(p.DugmeSaveAndExit.gameObject);
		Assert.Equal(new int[] { 0, 56, 9, 25, 10 }, PlayerPrefsX.GetIntArray("OruzjaVer0").Take(5));
		Assert.False(p.gameObject.activeSelf);
		Assert.True(p.OsnovniHolder.activeSelf);
	}

	// G6, G7
	[Fact]
	public void TalasiIzlazePoRedu_PobedaTekKadSviPadnu()
	{
		IgraScena s = Glavna2.Napravi();
		Host.Frame();
		Assert.Equal("0/10", s.kraj.ScoreExperience2.text);
		Assert.Equal(10, s.holder.transform.childCount);

		int[] talasi = { 3, 3, 4 };
		for (int t = 0; t < 3; t++)
		{
			Host.Run(t == 0 ? 2.9f : 14.8f);
			Assert.Empty(Aktivni(s));
			Host.Run(0.2f);
			List<GameObject> talas = Aktivni(s);
			Assert.Equal(talasi[t], talas.Count);
			Assert.All(talas, m => Assert.True(Mathf.Abs(m.transform.position.x - Camera.main.transform.position.x) > 14 && m.transform.position.z == -39));
			Assert.False(Pobedio());
			Ubij(talas);
		}
		Assert.Equal("10/10", s.kraj.ScoreExperience2.text);
		Assert.True(Pobedio());
	}

	[Fact]
	public void BeskonacniNivoDajeTalaseIzTatkovaZaEndless()
	{
		// Level 12 tuned to one wave of 6 zombies after 1 s.
		MonsteriTestovi.Podesi(12, new int[] { 0, 0, 6 }, new int[] { 6 }, new float[] { 0, 1 });
		IgraScena s = Glavna2.Napravi(12);
		s.brus.Health = 10000;
		Host.Run(1.1f);
		List<GameObject> prvi = Aktivni(s).Take(2).ToList();
		Ubij(prvi);
		// 4 left: a new wave of 6 comes at once.
		Assert.Equal(10, Aktivni(s).Count);

		Host.Run(4);
		Assert.All(prvi, m => Assert.Equal("TatkoZaEndless03zombi", m.transform.parent.name));
		Ubij(Aktivni(s).Take(6));
		Assert.Equal(11, Aktivni(s).Count);
		Assert.All(prvi, m => Assert.True(m.activeSelf && m.transform.parent == s.holder.transform));
		Assert.Equal("8", s.kraj.ScoreExperience2.text);
		Assert.False(Pobedio());
	}

	[Fact]
	public void PodesavanjaMonsteraPrikazujuICuvajuNizoveNivoa()
	{
		TestPodesavanjaMonstera p = Panel("DugmePodesavanjaMonstera").HolderPodesavanjaMonstera.GetComponent<TestPodesavanjaMonstera>();
		Assert.Equal(new[] { "6", "4", "0" }, p.brojMonsteraPoTipu.Take(3).Select(t => t.text));
		Assert.Equal(new[] { "3", "3", "4", "0" }, p.brojMonsteraPoTalasu.Take(4).Select(t => t.text));
		Assert.Equal(new[] { "3", "15" }, p.PauzeIzmedjuTalasa.Take(2).Select(t => t.text));

		Scena.Tapni(p.DugmiciPlusZaBrojMonsteraPoTipu[2].gameObject);
		Scena.Tapni(p.DugmeSledeci.gameObject);
		Assert.Equal("2", p.Nivo.text);
		Assert.Equal(new[] { "5", "5", "4" }, p.brojMonsteraPoTipu.Take(3).Select(t => t.text));
		Scena.Tapni(p.SaveAndExit.gameObject);
		Assert.True(p.OsnovniHolder.activeSelf);
		Assert.False(p.gameObject.activeSelf);
		// One more type-3 monster than the waves take: the surplus goes to the last wave.
		Assert.Equal(1, PlayerPrefsX.GetIntArray("brpotipu1")[2]);
		Assert.Equal(1, PlayerPrefsX.GetIntArray("brpotalasu1")[12]);

		NovoPokretanje();
		IgraScena s = Glavna2.Napravi();
		Host.Frame();
		Assert.Equal("0/11", s.kraj.ScoreExperience2.text);
	}

	// G7
	[Fact]
	public void PoeniPoTipuKomboZvuciIBrojacUbijenih()
	{
		PlayerPrefs.SetInt("Sounds", 1);
		// Level 1 tuned to six zombies and an egg in one wave at once.
		MonsteriTestovi.Podesi(1, new int[] { 1, 0, 6 }, new int[] { 7 }, new float[] { 0, 0 });
		IgraScena s = Glavna2.Napravi();
		Host.Frame();
		List<GameObject> monsteri = Aktivni(s).OrderBy(m => m.GetComponent<JajeKontroler>() != null).ToList();
		Assert.Equal(7, monsteri.Count);
		Assert.Equal("0/7", s.kraj.ScoreExperience2.text);

		// Six zombies (4 points) within 0.5 s of each other: combo 0..5 added, the fifth combo kill plays sound 0.
		foreach (GameObject m in monsteri.Take(6))
		{
			Ubij(new[] { m });
			Host.Frame();
		}
		Assert.Equal(1, s.zvuci.ZvukPrvoUbistvo.plays);
		Assert.Equal(1, s.zvuci.ZvuciKombo[0].plays);
		Assert.Equal(24 + 15, s.kraj.UkupanBrojPoena());
		Assert.Equal("39", s.kraj.ScoreExperience.text);
		Assert.Equal("6/7", s.kraj.ScoreExperience2.text);
		Assert.False(Pobedio());

		// A slow kill starts the combo over: the egg's 3 points alone; none left, the level is won.
		Host.Run(1);
		Ubij(monsteri.Skip(6));
		Assert.Equal(42, s.kraj.UkupanBrojPoena());
		Assert.Equal("7/7", s.kraj.ScoreExperience2.text);
		Assert.True(Pobedio());
	}

	[Fact]
	public void DalekiMonstrumSePrimice()
	{
		IgraScena s = Glavna2.BezMonstera();
		// The camera has come up to the player.
		Host.Run(2);
		ZombiUpravljanje daleki = s.Monstrum<ZombiUpravljanje>(80);
		// The holder looks every 0.5 s.
		for (int i = 0; i < 16 && daleki.transform.position.x > 50; i++) Host.Frame();
		Assert.InRange(daleki.transform.position.x - Camera.main.transform.position.x, 34.6f, 35);
	}
}
