using System;
using UnityEngine;
using Xunit;

public class MonsteriTestovi : Osnova
{
	/// <summary>A level's monster rows as the tuning panel saves them: counts per type and per wave (13), pauses (14).</summary>
	public static void Podesi(int nivo, int[] poTipu, int[] poTalasu, float[] pauze)
	{
		Array.Resize(ref poTipu, 13);
		Array.Resize(ref poTalasu, 13);
		Array.Resize(ref pauze, 14);
		PlayerPrefsX.SetIntArray("brpotipu" + nivo, poTipu);
		PlayerPrefsX.SetIntArray("brpotalasu" + nivo, poTalasu);
		PlayerPrefsX.SetFloatArray("pauze" + nivo, pauze);
	}

	static int Health(MonoBehaviour m) { return (int)m.GetType().GetField("Health").GetValue(m); }

	// Script, its type (1..13) and what its hit takes from the player (PomerajBrusa.Damages of the index it sends).
	[Theory]
	[InlineData(typeof(JajeKontroler), 1, 3)]
	[InlineData(typeof(JajeKontroler1), 1, 3)]
	[InlineData(typeof(NekSkripta), 2, 4)]
	[InlineData(typeof(NekSkripta1), 2, 4)]
	[InlineData(typeof(ZombiUpravljanje), 3, 6)]
	[InlineData(typeof(OktopodKontroler), 4, 5)]
	[InlineData(typeof(OktopodKontroler1), 4, 5)]
	[InlineData(typeof(OsmookoUpravljanje), 5, 6)]
	[InlineData(typeof(OsmookoUpravljanje1), 5, 6)]
	[InlineData(typeof(CetvororukiUpravljanje), 6, 7)]
	[InlineData(typeof(BolegUpravljanje), 7, 7)]
	[InlineData(typeof(PaukKontroler), 8, 5)]
	[InlineData(typeof(ZmijaUpravljanje), 9, 8)]
	[InlineData(typeof(KiklopUpravljanje), 10, 8)]
	[InlineData(typeof(KraljicaUpravljanje), 11, 8)]
	[InlineData(typeof(KraljicaUpravljanje1), 11, 8)]
	[InlineData(typeof(ParnaKontroler), 12, 8)]
	[InlineData(typeof(DoktorUpravljanje), 13, 10)]
	public void MonstrumDolaziNapadaGineIVracaSeUSvojTatkoZaEndless(Type skripta, int tip, int steta)
	{
		// Level 12 with its first wave of 5 far off, so this is the only monster out and the holder never drops
		// under 5 (no endless wave).
		Podesi(12, new int[] { 5 }, new int[] { 5 }, new float[] { 0, 1000 });
		IgraScena s = Glavna2.Napravi(12);
		MonoBehaviour m = null;
		Host.Build(delegate
		{
			m = IgraScena.NoviMonstrum(skripta, s.holder);
			m.transform.position = new Vector3(9, 0, 0);
		});
		for (int i = 0; i < 300 && s.brus.Health == 100; i++) Host.Frame();
		Assert.True(m.transform.position.x < 5.2f);
		Assert.Equal(100 - steta, s.brus.Health);

		IgraScena.Drzi(s.oruzja.DugmePucaj, 1);
		Assert.Equal(8, Health(m));
		for (int i = 0; i < 10 && m.transform.parent == s.holder.transform; i++)
		{
			Host.Run(0.5f);
			IgraScena.Drzi(s.oruzja.DugmePucaj, 1);
		}
		int[] poeni = { 3, 2, 4, 4, 8, 8, 5, 5, 2, 10, 5, 10, 15 };
		Assert.Equal(poeni[tip - 1], s.kraj.UkupanBrojPoena());
		Assert.Equal("1", s.kraj.ScoreExperience2.text);

		Host.Run(4.5f);
		Assert.Equal(IgraScena.Tatkovi[tip - 1], m.transform.parent.name);
		Assert.False(m.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("ppprvibroj"));
		Assert.Equal(5, s.holder.transform.childCount);

		// Back from its pool as the endless spawner brings it, twice: uncracked, it comes and attacks again;
		// killed within its attack's cooldown (the first time by a hit within the pause of the hit before), it
		// attacks no more while it dies, though the player walks up to it.
		for (int k = 0; k < 2; k++)
		{
			m.transform.parent = s.holder.transform;
			m.transform.position = new Vector3(9, 0, 0);
			m.gameObject.SetActive(true);
			foreach (string deo in new[] { "Pukotina", "KrvaviDeo" })
				if (skripta.GetField(deo) != null) Assert.False(((GameObject)skripta.GetField(deo).GetValue(m)).activeSelf);
			int h = s.brus.Health;
			for (int i = 0; i < 300 && s.brus.Health == h; i++) Host.Frame();
			Assert.Equal(h - steta, s.brus.Health);
			Host.Run(0.5f);
			if (k == 0) m.gameObject.SendMessage("Damage", new Vector2(1, 0));
			m.gameObject.SendMessage("Damage", new Vector2(100, 0));
			IgraScena.Drzi(s.brus.DugmeDesno, 20);
			Host.Run(4.5f);
			Assert.Equal(h - steta, s.brus.Health);
			Assert.False(m.gameObject.activeSelf);
		}
	}
}
