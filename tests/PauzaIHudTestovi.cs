/*
 * Tests of the level scene's pause menu, camera, backgrounds, HUD and draggable buttons, each
 * built by Glavna2.Napravi and driven by taps, held buttons and simulated time through Host. Tapni
 * looks a button up by name with GameObject.Find and taps it, and Meni reaches the pause menu
 * object that OtvoriPauzu shows. Assertions read engine state directly: Time.timeScale,
 * PlayerPrefs, active flags, played animation clips and the calls KrajTestovi.Pozivi records.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PauzaIHudTestovi : Osnova
{
	static void Tapni(string dugme)
	{
		GameObject go = GameObject.Find(dugme);
		// The check comes before the tap so that a button that is not shown fails with its name,
		// not with a null error inside Scena.Tapni.
		Assert.True(go != null, dugme + " is not shown");
		Scena.Tapni(go);
	}

	static GameObject Meni(IgraScena s) { return s.pauza.GetComponent<OtvoriPauzu>().Dete; }

	[Fact]
	public void PauzaDugmetomEscapeomIOdlaskomUPozadinuAReklamaPriPovratku()
	{
		IgraScena s = Glavna2.Napravi();
		GameObject meni = Meni(s);
		Tapni("PauzaDugme6");
		Assert.True(meni.activeInHierarchy);
		// Pausing freezes time, and the pause tap plays ZvuciSvi[1] once.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, s.zvuci.ZvuciSvi[1].plays);
		Tapni("ResumeDugme");
		Assert.False(meni.activeSelf);
		Assert.Equal(1, Time.timeScale);

		// Escape opens and closes the same menu that the buttons do.
		KrajTestovi.Escape();
		Assert.True(meni.activeSelf);
		KrajTestovi.Escape();
		Assert.False(meni.activeSelf);

		// Going to the background opens the pause menu and freezes time; coming back asks Reklame
		// for the "naonresume" ad.
		Host.Pause(true);
		Assert.True(meni.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Host.Pause(false);
		Assert.Equal(new object[] { "naonresume" }, KrajTestovi.Pozivi("Reklame"));
		// FB counts resumes that skip the ad.
		GlavnaPrviMeni.FB = 1;
		// With FB at 1 the resume makes no second Reklame call, and FB drops back to 0.
		Host.Pause(true);
		Host.Pause(false);
		Assert.Single(KrajTestovi.Pozivi("Reklame"));
		Assert.Equal(0, GlavnaPrviMeni.FB);
	}

	// Main menu goes to the level picker, restart to the pre-level screen; both spend the last life.
	[Theory]
	[InlineData("MainMenuDugme", 2)]
	[InlineData("RestartDugme", 3)]
	public void IzPauzeNaPoslednjemZivotuCuvaVremeDopuneIObavestenje(string dugme, int ucitajSta)
	{
		// With one life left, leaving through pause spends it, starts the refill timer at about 10
		// minutes and, because notifications are on, schedules exactly one push notification.
		PlayerPrefs.SetInt("BrojZivota", 1);
		PlayerPrefs.SetString("notification", "on");
		Glavna2.Napravi();
		Tapni("PauzaDugme6");
		Tapni(dugme);
		Assert.Equal(0, PlayerPrefs.GetInt("BrojZivota"));
		Assert.InRange(KrajTestovi.MinutaDoDopune(), 9.9, 10.1);
		Assert.Single(KrajTestovi.Pozivi("PushNotification"));
		// Time is unfrozen before level 2 loads, and UcitajSta tells the next scene which screen
		// to open.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(ucitajSta, GlavnaPrviMeni.UcitajSta);
		Assert.Equal(2, Host.LoadedLevel);
	}

	[Fact]
	public void IzPauzePodesavanjaIPaneliZaPodesavanje()
	{
		IgraScena s = Glavna2.Napravi();
		PauseMenu meni = Meni(s).GetComponent<PauseMenu>();
		Tapni("PauzaDugme6");
		Tapni("SettingsDugme");
		Assert.True(meni.Settings.activeSelf);
		// Escape is the settings screen's own while it is open.
		KrajTestovi.Escape();
		Assert.True(meni.gameObject.activeSelf);
		Assert.False(meni.Settings.activeSelf);

		Tapni("ZPodesavanjaDugme");
		// The tuning panels are child 4 of the main camera. Opening them hides the pause menu, and
		// closing them brings it back.
		TestTempMatematika paneli = Camera.main.transform.GetChild(4).GetComponent<TestTempMatematika>();
		Assert.True(paneli.gameObject.activeInHierarchy);
		Assert.False(meni.gameObject.activeSelf);
		Tapni("DugmePodesavanjaOruzja");
		Assert.True(paneli.HolderPodesavanjaOruzja.activeSelf);
		Assert.False(paneli.OsnovniHolder.activeSelf);
		Tapni("DugmeClosePodesavanja");
		Assert.False(paneli.gameObject.activeSelf);
		Assert.True(meni.gameObject.activeSelf);
	}

	[Fact]
	public void KameraVodiIspredIgracaUnutarNivoaAPozadinaIdeParalaksom()
	{
		IgraScena s = Glavna2.Napravi();
		Prati prati = Camera.main.GetComponent<Prati>();
		GameObject pozadina = GameObject.Find("SvePozadineIza"), nebo = GameObject.Find("Nebo");
		Transform kamera = prati.transform;
		Host.Run(0.9f);
		// Brus faces right at 0: the camera stands 5 ahead.
		Assert.InRange(kamera.position.x, 4.9f, 5.1f);
		// The left and right HUD button groups are pinned to the screen's left and right edges in
		// world space.
		Assert.Equal(Camera.main.ScreenToWorldPoint(Vector3.zero).x, prati.DugmiciSveLevo.transform.position.x, 3);
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x, prati.DugmiciSveDesno.transform.position.x, 3);
		// Vrata shows at 0.9 s and is hidden by 1.1 s, and by then ObustaviReklame has been called
		// once.
		Assert.True(prati.Vrata.activeSelf);
		Host.Run(0.2f);
		Assert.False(prati.Vrata.activeSelf);
		Assert.Single(KrajTestovi.Pozivi("ObustaviReklame"));
		Assert.Equal(new Vector3(6.5f, 6.5f, 1), nebo.transform.localScale);

		// Facing left, the camera leads 5 to the left of the player.
		IgraScena.Drzi(s.brus.DugmeLevo, 3);
		Host.Run(1);
		Assert.InRange(kamera.position.x - s.brus.transform.position.x, -5.1f, -4.9f);

		// To the level's right end: the view stops at 104, the background at 52.
		IgraScena.Drzi(s.brus.DugmeDesno, 800);
		// 10 * 1280 / 720 ≈ 17.78 is the view's half-width on the 1280 by 720 screen, so a right
		// edge at 104 leaves the camera at about 86.22.
		Assert.Equal(104 - 10 * 1280f / 720, kamera.position.x, 2);
		Assert.Equal(52, pozadina.transform.position.x, 3);

		// The shake clip's event.
		prati.gameObject.SendMessage("Tresiiiii");
		Assert.Contains("ShakeCam", kamera.parent.animation.played);
	}

	[Fact]
	public void SvakiNivoImaSvojePozadineIRekvizite()
	{
		for (int nivo = 1; nivo <= 12; nivo++)
		{
			// The engine is reset for each level. The props of levels 2, 3, 4, 9 and 12 must be
			// active only on their own level, and level 4 also shows the diving mask.
			Host.Reset();
			Glavna2.Napravi(nivo);
			PodesiPozadinu p = GameObject.Find("Pozadine").GetComponent<PodesiPozadinu>();
			Assert.All(p.PozadineIspred.Concat(p.PozadineIza), m => Assert.NotNull(m.mainTexture));
			Assert.Equal(nivo == 2, p.Nivo2.activeSelf);
			Assert.Equal(nivo == 3, p.Nivo3.activeSelf);
			Assert.Equal(nivo == 4, p.Nivo4.activeSelf && p.MaskaZaRonjenje.activeSelf);
			Assert.Equal(nivo == 9, p.Nivo9.activeSelf);
			Assert.Equal(nivo == 12, p.Nivo12.activeSelf);
		}
		// None of the twelve builds may log an engine error.
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void NiskoZdravljePaliTrepkanjeKojeIdeSvetlimaTamoIOvamo()
	{
		IgraScena s = Glavna2.Napravi();
		HealthScript h = s.health;
		// At health 41, a zero-damage hit starts the low-health blink without lowering health.
		s.brus.Health = 41;
		s.brus.Damage(0);
		Assert.True(h.trepkanjeHolder.activeSelf);
		// Brus has five bars.
		Assert.False(h.trepkanje6.activeSelf);
		List<int> redom = new List<int>();
		for (int f = 0; f < 20; f++)
		{
			// On every frame exactly one of the first three lights is lit, and redom records each
			// change, so the light runs 0, 1, 2 and back again.
			int[] upaljeno = Enumerable.Range(0, 3).Where(i => h.trepkanje1.transform.GetChild(i).gameObject.activeSelf).ToArray();
			Assert.Single(upaljeno);
			if (redom.Count == 0 || redom.Last() != upaljeno[0]) redom.Add(upaljeno[0]);
			Host.Frame();
		}
		Assert.Equal(new int[] { 0, 1, 2, 1, 0, 1, 2 }, redom.Take(7));
	}

	[Fact]
	public void PalaKutijaPosle5sTrepnePaPosle10sNestane()
	{
		IgraScena s = Glavna2.Napravi();
		GameObject pala = null;
		// Waits up to 300 frames for the first crate whose child has become active, which is the
		// crate that fell.
		for (int i = 0; i < 300 && pala == null; i++)
		{
			Host.Frame();
			pala = s.kutije.KutijeZaOruzja.Where(k => k != null).Select(k => k.transform.GetChild(0).gameObject).FirstOrDefault(k => k.activeSelf);
		}
		Assert.NotNull(pala);
		// The blink starts between 4.9 and 5.1 s after the crate falls, and the crate is hidden by
		// 10.1 s.
		Host.Run(4.9f);
		Assert.DoesNotContain("trepkanje", pala.animation.played);
		Host.Run(0.2f);
		Assert.Contains("trepkanje", pala.animation.played);
		Assert.True(pala.activeSelf);
		Host.Run(5);
		Assert.False(pala.activeSelf);
	}

	[Fact]
	public void CesticeJednaPaDrugaPaPetSekundiPauze()
	{
		testParticli c = null;
		Host.Build(delegate { c = Scena.Skripta<testParticli>("Cestice"); });
		Host.Frame();
		Assert.Equal(1, c.par1.emitted);
		Assert.Equal(0, c.par2.emitted);
		// The second emitter fires at about 0.75 s. The first fires again only between 5.55 and
		// 5.85 s, after the five-second pause.
		Host.Run(0.75f);
		Assert.Equal(1, c.par2.emitted);
		Host.Run(4.8f);
		Assert.Equal(1, c.par1.emitted);
		Host.Run(0.3f);
		Assert.Equal(2, c.par1.emitted);
	}

	[Fact]
	public void PromenaOruzjaPokazujeSamoKutijuNovogOruzja()
	{
		IgraScena s = Glavna2.Napravi();
		GameObject[] kutije = s.oruzja.OruzjaHUD.OruzjaHUD;
		// At the start only the box of weapon 0 is shown.
		Assert.Equal(new GameObject[] { kutije[0] }, kutije.Where(k => k.activeSelf));
		// A crate of weapon 3 picked up, then the switch button.
		s.holder.SendMessage("PovecajAmmo", 3);
		IgraScena.Drzi(s.oruzja.DugmeMenjajOruzja, 1);
		Assert.Equal(new GameObject[] { kutije[3] }, kutije.Where(k => k.activeSelf));
	}

	[Fact]
	public void PrevucenoDugmeSeCuvaIIgraGaTuPostavi()
	{
		GameObject kontrole = null;
		Host.Build(delegate
		{
			Scena.Kamera("Kamera", -55);
			kontrole = Scena.Objekat("Kontrole");
			Scena.Dugme("DugmePucaj", kontrole, 8, -4, -49, 2);
			Scena.Dugme("Pauza", kontrole, 10, 5, -49);
			Scena.Skripta<PodesavanjeDugmica>("Podesavanje", kontrole);
		});
		Transform pucaj = GameObject.Find("DugmePucaj").transform;
		Transform pauza = GameObject.Find("Pauza").transform;
		Camera kamera = Camera.main;
		// The drop target is the world point (2, 3) converted to screen coordinates.
		Vector3 cilj = kamera.WorldToScreenPoint(new Vector3(2, 3, 0));
		// Each button is pressed at its own screen position, dragged to the target over 1 s and
		// then released.
		foreach (Transform dugme in new Transform[] { pauza, pucaj })
		{
			Vector3 p = Scena.NaEkranu(dugme.gameObject);
			Host.Frame();
			Host.PointerDown(p.x, p.y);
			Host.Frame();
			Host.PointerMove(cilj.x, cilj.y);
			Host.Run(1);
			Host.PointerUp();
			Host.Frame();
		}
		// Pauza stays where it is.
		Assert.Equal(new Vector3(10, 5, -49), pauza.position);
		Assert.Equal(2, pucaj.position.x, 3);
		Assert.Equal(3, pucaj.position.y, 3);
		// The dragged button's new position is saved under keys named after the button.
		Assert.Equal(2, PlayerPrefs.GetFloat("SirinaDugmePucaj"), 3);
		Assert.Equal(3, PlayerPrefs.GetFloat("VisinaDugmePucaj"), 3);

		// The game's HUD puts its button there.
		kontrole.SetActive(false);
		kamera.gameObject.SetActive(false);
		IgraScena s = Glavna2.Napravi();
		// The loader is added after the level is built. On the next frame it puts the button at
		// the saved position, with z set to 0.
		Host.Build(delegate { s.hud.AddComponent<TestUcitavanjeDugmica>().Dugmici = new Transform[] { s.oruzja.DugmePucaj }; });
		Host.Frame();
		Assert.Equal(new Vector3(PlayerPrefs.GetFloat("SirinaDugmePucaj"), PlayerPrefs.GetFloat("VisinaDugmePucaj"), 0), s.oruzja.DugmePucaj.localPosition);
	}
}
