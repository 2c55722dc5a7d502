/*
 * Drives the gameplay scene built by Glavna2 through Host's simulated frames, keys and button
 * holds, and checks movement, the two characters, damage and its grace time, death, weapons,
 * boosters and sound. Any PlayerPrefs value that the scene reads at Start has to be saved before
 * Napravi or SaTutorijalom is called, because those build the scene and run its first frame. Time
 * moves only through Host.Frame, Host.Run and IgraScena.Drzi, so each assertion reads state after
 * a known stretch of simulated play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IgraTestovi : Osnova
{
	/// <summary>
	/// Adds up, over the crates in KutijeZaOruzja that are not null, how many animations the first
	/// child of each has played; the death test reads it as a count that must stop growing once the
	/// player is dead.
	/// </summary>
	static int Padova(IgraScena s)
	{
		return s.kutije.KutijeZaOruzja.Where(k => k != null).Sum(k => k.transform.GetChild(0).animation.played.Count);
	}

	[Fact]
	public void IgracIdeDugmicimaNaTelefonuIOkreceSeUnutarNivoa()
	{
		IgraScena s = Glavna2.Napravi();
		Transform brus = s.brus.transform;
		// Holding the right button with Drzi and a count of 60 must carry Brus past x 12 while he
		// still faces right, with a rotation y of 0.
		IgraScena.Drzi(s.brus.DugmeDesno, 60);
		float x = brus.position.x;
		Assert.True(x > 12);
		Assert.Equal(0, brus.rotation.y);

		// Holding left turns him: PomerajBrusa.OkrenutLevo is a static flag, and rotation y leaves
		// 0 as x falls below the earlier value.
		IgraScena.Drzi(s.brus.DugmeLevo, 30);
		Assert.True(PomerajBrusa.OkrenutLevo);
		Assert.NotEqual(0, brus.rotation.y);
		Assert.True(brus.position.x < x);

		// The level ends at 95.5.
		IgraScena.Drzi(s.brus.DugmeDesno, 900);
		// A count of 900 is far longer than the level, so the position must stay inside the range
		// from 95.5 to 96.
		Assert.InRange(brus.position.x, 95.5f, 96);
	}

	[Fact]
	public void IgracIdeTasterimaADBezTelefonaUTutorijaluDo10()
	{
		// The Windows editor platform is set before the build so the scene reads the A and D keys
		// rather than the phone buttons.
		Host.Platform(RuntimePlatform.WindowsEditor);
		IgraScena s = Glavna2.SaTutorijalom();
		Host.KeyDown(KeyCode.D);
		Host.Run(3);
		Host.KeyUp(KeyCode.D);
		// One frame after KeyUp lets the release take effect before the position is read.
		Host.Frame();
		float x = s.brus.transform.position.x;
		// Three seconds of D in the tutorial stop Brus at x 10; the range allows up to 0.3 past
		// it.
		Assert.InRange(x, 10, 10.3f);
		Host.KeyDown(KeyCode.A);
		Host.Run(1);
		Host.KeyUp(KeyCode.A);
		Host.Frame();
		Assert.True(PomerajBrusa.OkrenutLevo);
		Assert.True(s.brus.transform.position.x < x);
	}

	[Fact]
	public void StivenIma140IsvojuTeksturuBrus100()
	{
		// Character 2 gets 140 health and the Stiven-Sigal texture and shows part 25 of Delovi2;
		// character 1 gets 100 and Brus-Vilis and hides that part.
		IgraScena s = Glavna2.Napravi(1, 2);
		Assert.Equal(140, s.brus.Health);
		Assert.Equal("Stiven-Sigal", s.brus.BrusMaterijal.mainTexture.name);
		Assert.True(s.brus.Delovi2[25].activeSelf);

		// Host.Reset comes between the two builds so the second Napravi starts from a fresh host.
		Host.Reset();
		s = Glavna2.Napravi(1, 1);
		Assert.Equal(100, s.brus.Health);
		Assert.Equal("Brus-Vilis", s.brus.BrusMaterijal.mainTexture.name);
		Assert.False(s.brus.Delovi2[25].activeSelf);
		// The hat shows from 21 December to 4 January.
		System.DateTime danas = System.DateTime.Now;
		Assert.Equal((danas.Month == 12 && danas.Day > 20) || (danas.Month == 1 && danas.Day < 5), s.brus.Kapica.activeSelf);
	}

	[Fact]
	public void UdaracMonstrumaSkidaHealthIBaroveSaPauzomIzmedju()
	{
		// Vibration is saved before the build, so the hit plays TouchSense effect 26.
		PlayerPrefs.SetInt("Vibration", 1);
		IgraScena s = Glavna2.Napravi();
		// A zombie at x 1.5 reaches Brus at 0; the loop waits up to 300 frames and stops as soon
		// as health changes.
		ZombiUpravljanje zombi = s.Monstrum<ZombiUpravljanje>(1.5f);
		Assert.False(s.brus.CrveniOkvir.activeSelf);
		for (int i = 0; i < 300 && s.brus.Health == 100; i++) Host.Frame();
		// One hit costs 6, so health goes from 100 to 94. The red frame appears, child 5 of Bar5
		// hides and Bar4 still shows its child 5.
		Assert.Equal(94, s.brus.Health);
		Assert.True(s.brus.CrveniOkvir.activeSelf);
		Assert.Contains(26, TouchSense.OdigraniEfekti);
		Assert.False(s.health.Bar5.transform.GetChild(5).gameObject.activeSelf);
		Assert.True(s.health.Bar4.transform.GetChild(5).gameObject.activeSelf);

		// A second hit inside the 0.7 s grace takes nothing.
		s.brus.Damage(12);
		Assert.Equal(94, s.brus.Health);
		// Waiting 0.8 s, which is past the 0.7 s grace, lets the next Damage(12) count: 94 becomes
		// 88, so an argument of 12 takes 6 from health.
		Host.Run(0.8f);
		s.brus.Damage(12);
		Assert.Equal(88, s.brus.Health);
	}

	[Fact]
	public void NaNuliUmireJavljaUmreoEkranuIKutijeStaju()
	{
		IgraScena s = Glavna2.Napravi();
		// Six seconds of play get the crates moving, with Padova above 0, so the later check that
		// the count stays the same is meaningful.
		Host.Run(6);
		Assert.True(Padova(s) > 0);
		s.brus.Health = 5;
		// The test expects Damage(0) at a health of 5 to end at 0 or below.
		s.brus.Damage(0);
		Assert.True(s.brus.Health <= 0);
		Assert.Contains(Host.ActivityCalls, p => p.Key == "FlurryEventZavrsioNivo");
		Assert.Contains("UmireDesno", s.brus.animation.played);
		// timeScale is set back to 1 so that Host.Run moves play forward; 10 s let things settle,
		// then 30 s more must leave Padova unchanged.
		Time.timeScale = 1;
		Host.Run(10);
		int pale = Padova(s);
		Host.Run(30);
		Assert.Equal(pale, Padova(s));
	}
}

/// <summary>
/// Covers weapons, ammo crates and boosters, driven by taps on HUD buttons and by key presses.
/// </summary>
public class OruzjaTestovi : Osnova
{
	[Fact]
	public void PucanjPogadjaMonstrumaIspredANeIzaIgraca()
	{
		IgraScena s = Glavna2.Napravi();
		// Two zombies stand 6 units on either side of Brus, who faces right at the start; one tap
		// of fire takes 2 from only the one in front.
		ZombiUpravljanje ispred = s.Monstrum<ZombiUpravljanje>(6);
		ZombiUpravljanje iza = s.Monstrum<ZombiUpravljanje>(-6);
		ispred.Health = iza.Health = 50;
		Host.Frame();
		Scena.Tapni(s.oruzja.DugmePucaj.gameObject);
		Assert.Equal(48, ispred.Health);
		Assert.Equal(50, iza.Health);
		Assert.Contains("BazookaBrus", s.brus.dete.animation.played);
	}

	[Fact]
	public void KutijaDajeMunicijuMenjanjeJeTrosiIVracaNaNulto()
	{
		IgraScena s = Glavna2.Napravi();
		// Sending PovecajAmmo 7 to the holder acts as a crate. After a weapon switch the HUD shows
		// weapon 7 with 10 rounds, and walkNovi runs at 2 rather than weapon 0's 4.
		s.holder.SendMessage("PovecajAmmo", 7);
		Scena.Tapni(s.oruzja.DugmeMenjajOruzja.gameObject);
		Assert.Equal("10", s.oruzja.MunicijaBeli.text);
		Assert.True(s.oruzja.OruzjaHUD.OruzjaHUD[7].activeSelf);
		Assert.False(s.oruzja.OruzjaHUD.OruzjaHUD[0].activeSelf);
		Assert.Equal(2, s.brus.dete.animation["walkNovi"].speed);

		// Ten shots one interval apart spend the crate; the empty weapon gives way to weapon 0.
		IgraScena.Drzi(s.oruzja.DugmePucaj, 330);
		// Holding fire with a count of 330 gives exactly ten BacacPuska shots, then weapon 0 comes
		// back with a walk speed of 4.
		Assert.Equal(10, s.brus.dete.animation.played.Count(k => k == "BacacPuska"));
		Assert.True(s.oruzja.OruzjaHUD.OruzjaHUD[0].activeSelf);
		Assert.Equal(4, s.brus.dete.animation["walkNovi"].speed);
	}

	[Fact]
	public void HealStitIMaceviTroseSvojeBoostere()
	{
		// Each booster count is saved as 1 before the build, and each tap spends one down to 0.
		PlayerPrefs.SetInt("booster1", 1);
		PlayerPrefs.SetInt("booster2", 1);
		PlayerPrefs.SetInt("booster3", 1);
		IgraScena s = Glavna2.Napravi();
		s.brus.Damage(12);
		Host.Run(1);
		Scena.Tapni(s.oruzja.DugmeBoosterHeal.gameObject);
		// Damage(12) left 94, and the heal tap brings health back to 100.
		Assert.Equal(100, s.brus.Health);
		Assert.Equal(0, PlayerPrefs.GetInt("booster1"));

		Assert.False(s.brus.StitGame.activeSelf);
		Scena.Tapni(s.oruzja.DugmeBoosterStit.gameObject);
		Assert.True(s.brus.StitGame.activeSelf);
		s.brus.Damage(12);
		// A full second has passed since the last hit, so the unchanged 100 comes from the shield
		// and not from the 0.7 s grace.
		Assert.Equal(100, s.brus.Health);
		Assert.Equal("0", s.brus.booster2Beli.text);

		Scena.Tapni(s.oruzja.DugmeBoosterMacevi.gameObject);
		Assert.True(ZaOruzjePucanjeMonstere.boolboosterMacevi);
		Assert.Equal(0, PlayerPrefs.GetInt("booster3"));
		Assert.Equal("0", s.oruzja.booster3Beli.text);
		// boolboosterMacevi is a static flag that is clear again within 11 s.
		Host.Run(11);
		Assert.False(ZaOruzjePucanjeMonstere.boolboosterMacevi);

		// With none left the player is told so.
		Scena.Tapni(s.oruzja.DugmeBoosterMacevi.gameObject);
		Assert.False(ZaOruzjePucanjeMonstere.boolboosterMacevi);
		Assert.Equal("nema vise macevi boostera", s.brus.poruka.text);
	}

	[Fact]
	public void BezTelefonaTasteriPucajuIMenjaju()
	{
		Host.Platform(RuntimePlatform.WindowsEditor);
		IgraScena s = Glavna2.Napravi();
		// Off the phone, the static telefon flag is false. After ammo 6, UpArrow switches weapons
		// and one press and release of Space fires once, which leaves 29.
		Assert.False(ZaOruzjePucanjeMonstere.telefon);
		s.holder.SendMessage("PovecajAmmo", 6);
		Host.KeyDown(KeyCode.UpArrow);
		Host.Frame();
		Host.KeyDown(KeyCode.Space);
		Host.Frame();
		Host.KeyUp(KeyCode.Space);
		Host.Frame();
		Assert.Equal("29", s.oruzja.MunicijaBeli.text);
	}
}

/// <summary>
/// Sound settings are read from PlayerPrefs on each call: switching Sounds to 1 after the build is
/// enough for PustiZvuk to play.
/// </summary>
public class ZvuciIgreTestovi : Osnova
{
	[Fact]
	public void EfektiCuteSamoSaZvukomMuzikaPratiMusic()
	{
		PlayerPrefs.SetInt("Sounds", 0);
		PlayerPrefs.SetInt("Music", 0);
		IgraScena s = Glavna2.Napravi();
		s.zvuci.PustiZvuk(2);
		s.zvuci.KadGaPovredeFja();
		Assert.Equal(0, s.zvuci.ZvuciSvi[2].plays + s.zvuci.ZvukPovredjen.plays);
		// With Music at 0 the background volume is 0; UkljuciPozadinsku sets it to 1 and
		// IskljuciPozadinsku sets it back to 0.
		Assert.Equal(0, s.zvuci.PozadinskaMuzika.volume);

		PlayerPrefs.SetInt("Sounds", 1);
		s.zvuci.PustiZvuk(2);
		Assert.Equal(1, s.zvuci.ZvuciSvi[2].plays);
		s.zvuci.UkljuciPozadinsku();
		Assert.Equal(1, s.zvuci.PozadinskaMuzika.volume);
		s.zvuci.IskljuciPozadinsku();
		Assert.Equal(0, s.zvuci.PozadinskaMuzika.volume);
	}

	[Fact]
	public void SlucajniZvukSePonavljaDokGaCancelRandomNeZaustavi()
	{
		IgraScena s = Glavna2.Napravi();
		// Seventeen seconds of play give exactly two random sounds; after CancelRandom, 20 more
		// seconds add none.
		Host.Run(17);
		int puta = s.zvuci.ZvuciRandom.Sum(z => z.plays);
		Assert.Equal(2, puta);
		s.zvuci.gameObject.SendMessage("CancelRandom");
		Host.Run(20);
		Assert.Equal(puta, s.zvuci.ZvuciRandom.Sum(z => z.plays));
	}
}
