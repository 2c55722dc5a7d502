/*
 * Tests the tutorial of a first launch of level 1: walked through step by step, skipped at its
 * start or once its monsters are out, and passed over when Tutorial is already saved. Every test
 * ends in ProveriKraj, which checks what the tutorial leaves behind: the pref saved, the crates
 * and the spawner on, and the shoot and heal buttons live.
 */
using UnityEngine;
using Xunit;

public class TutorijalTestovi : Osnova
{
	/// <summary>
	/// ubijeni is the counter text expected after the tutorial: "0/10" for level 1 alone, more when
	/// the tutorial's own monsters were already made.
	/// </summary>
	static void ProveriKraj(IgraScena s, string ubijeni = "0/10")
	{
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.False(s.tutorijal.gameObject.activeSelf);
		Assert.True(s.kutije.gameObject.activeSelf);
		Assert.True(s.instanciraj.gameObject.activeSelf);
		Assert.True(s.oruzja.DugmePucaj.collider.enabled && s.oruzja.DugmeBoosterHeal.collider.enabled);
		// A frame runs before the counter is read, as the wave tests also run one before reading
		// "0/10".
		Host.Frame();
		Assert.Equal(ubijeni, s.kraj.ScoreExperience2.text);
	}

	[Fact]
	public void TutorijalVodiKorakPoKorakIPaliSpawnerIKutije()
	{
		IgraScena s = Glavna2.SaTutorijalom();
		TutorialSkripta t = s.tutorijal;
		Assert.True(t.TekstKlikniLevoDesno.gameObject.activeSelf);
		Assert.False(s.oruzja.DugmePucaj.collider.enabled);
		Assert.False(s.kutije.gameObject.activeSelf || s.instanciraj.gameObject.activeSelf);
		Assert.False(t.Dijalog.activeSelf);
		Host.Run(1);
		Assert.True(t.Dijalog.activeSelf);

		// A step: the crate drops 4 ahead of the camera, which leads the player (its fall clip ends where it is
		// made, on the ground).
		Scena.Tapni(s.brus.DugmeDesno.gameObject);
		Transform kutija = t.TatkoNaOruzja.GetChild(0);
		Assert.Contains("Pad", kutija.GetChild(0).animation.played);
		Assert.True(kutija.position.x > s.brus.transform.position.x + 4);
		// Walking right for 30 frames takes the player onto the crate; picking it up turns the
		// shoot arrow and button on, and three monsters are then in the holder.
		IgraScena.Drzi(s.brus.DugmeDesno, 30);
		Assert.False(kutija.GetChild(0).gameObject.activeSelf);
		Assert.True(t.StrelicaZaPucaj.activeSelf && s.oruzja.DugmePucaj.collider.enabled);
		Assert.Equal(3, s.holder.transform.childCount);

		// Three monsters shot: their kills score nothing, the switch button opens.
		for (int i = 0; i < 20 && !t.StrelicaZaMenjajOruzje.activeSelf; i++) IgraScena.Drzi(s.oruzja.DugmePucaj, 15);
		Assert.True(t.StrelicaZaMenjajOruzje.activeSelf);
		Assert.Equal(0, s.kraj.UkupanBrojPoena());

		Scena.Tapni(s.oruzja.DugmeMenjajOruzja.gameObject);
		Assert.True(t.TekstKlikniBooster.gameObject.activeSelf && t.StrelicaZaBoosterMacevi.activeSelf);
		Scena.Tapni(s.oruzja.DugmeBoosterMacevi.gameObject);
		Assert.True(t.StrelicaZaBoosterStit.activeSelf && !s.oruzja.DugmeBoosterMacevi.collider.enabled);
		Scena.Tapni(s.oruzja.DugmeBoosterStit.gameObject);
		Assert.True(t.StrelicaZaBoosterHealth.activeSelf);
		Scena.Tapni(s.oruzja.DugmeBoosterHeal.gameObject);

		// The HUD tour: energy, ammo, monster count, 2.5 s each, then the end.
		Assert.True(t.StrelicaZaEnergiju.activeSelf);
		// The runs add up to 2.6, 5.1 and 7.6 s, each 0.1 s past a 2.5 s step (2.5, 5 and 7.5 s).
		Host.Run(2.6f);
		Assert.True(t.StrelicaZaAmmo.activeSelf && !t.StrelicaZaEnergiju.activeSelf);
		Host.Run(2.5f);
		Assert.True(t.TekstHUDMonstersCount.gameObject.activeSelf);
		Host.Run(2.5f);
		ProveriKraj(s);
	}

	[Fact]
	public void PreskakanjeZavrsavaTutorijal()
	{
		IgraScena s = Glavna2.SaTutorijalom();
		Scena.Tapni(s.tutorijal.DugmeSkipTutorial);
		Assert.False(s.tutorijal.DugmeSkipTutorial.activeSelf);
		ProveriKraj(s);

		// Skipped once its three monsters are out: they count toward the level's total.
		Host.Reset();
		// Host.Reset also clears the saved prefs, so this is a first launch again.
		s = Glavna2.SaTutorijalom();
		Scena.Tapni(s.brus.DugmeDesno.gameObject);
		IgraScena.Drzi(s.brus.DugmeDesno, 30);
		Assert.Equal(3, s.holder.transform.childCount);
		Scena.Tapni(s.tutorijal.DugmeSkipTutorial);
		// The 3 tutorial monsters and the level's 10 make 13.
		ProveriKraj(s, "0/13");
	}

	[Fact]
	public void VidjenTutorijalOdmahPaliSpawnerIKutije()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		IgraScena s = Glavna2.SaTutorijalom();
		ProveriKraj(s);
	}
}
