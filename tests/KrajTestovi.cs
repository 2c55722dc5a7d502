/*
 * End-of-level tests: Pobedi and Umri drive a scene built by Glavna2 to a win or a death, and each
 * fact then checks the PlayerPrefs the end screens write, the calls recorded in
 * Host.ActivityCalls, which screens are active, and which level and menu choice a button leads to.
 * Pozivi turns the recorded calls of one name into a list of first arguments, so asserts can
 * compare them in order. Facts that build a scene more than once call Host.Reset before each later
 * build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class KrajTestovi : Osnova
{
	// The level's last monster (its level tuned to no others) falls to one shot; the win shows 2 s later.
	static void Pobedi(IgraScena s)
	{
		s.Monstrum<ZombiUpravljanje>(8).Health = 2;
		Host.Frame();
		// The shot goes through the on-screen button when ZaOruzjePucanjeMonstere.telefon is set.
		// Otherwise it is a full Space press and release, with a frame after each so both the down
		// and the up are seen.
		if (ZaOruzjePucanjeMonstere.telefon) Scena.Tapni(s.oruzja.DugmePucaj.gameObject);
		else { Host.KeyDown(KeyCode.Space); Host.Frame(); Host.KeyUp(KeyCode.Space); Host.Frame(); }
		// 2.2 s covers the 2 s wait before the win screen, with a margin.
		Host.Run(2.2f);
	}

	static void Umri(IgraScena s)
	{
		// The facts that use this expect the death screens afterwards, and the 4 s run gives those
		// screens time to appear.
		s.brus.Health = 5;
		s.brus.Damage(0);
		Host.Run(4);
	}

	internal static List<object> Pozivi(string metod)
	{
		// A call made with no arguments yields null, so counts still include it.
		return Host.ActivityCalls.Where(p => p.Key == metod).Select(p => p.Value.Length > 0 ? p.Value[0] : null).ToList();
	}

	/// <summary>
	/// A frame after both the down and the up, so code that reacts to either edge sees it.
	/// </summary>
	internal static void Escape() { Host.KeyDown(KeyCode.Escape); Host.Frame(); Host.KeyUp(KeyCode.Escape); Host.Frame(); }

	static void Tapni(string dugme)
	{
		GameObject go = GameObject.Find(dugme);
		// Asserting first makes a missing button fail with its name, not with a null error inside
		// Scena.Tapni.
		Assert.True(go != null, dugme + " is not shown");
		Scena.Tapni(go);
	}

	/// <summary>Minutes from now to the lives refill time the prefs hold.</summary>
	internal static double MinutaDoDopune()
	{
		Assert.True(PlayerPrefs.HasKey("sekunda"), "no refill time stored");
		// Only "sekunda" is checked. A missing key among the other five reads 0, which the
		// DateTime constructor rejects for year, month or day.
		DateTime d = new DateTime(PlayerPrefs.GetInt("godina"), PlayerPrefs.GetInt("mesec"), PlayerPrefs.GetInt("dan"),
			PlayerPrefs.GetInt("sat"), PlayerPrefs.GetInt("minut"), PlayerPrefs.GetInt("sekunda"));
		// The result is positive while the refill is still ahead. A refill set 10 minutes out
		// reads about 10, which is the range one fact expects.
		return (d - DateTime.Now).TotalMinutes;
	}

	[Fact]
	public void PobedaOtkljucavaCuvaRezultatIVodiNaSledeciNivo()
	{
		// Levels are unlocked up to 2 and level 1 scored 100, so winning level 3 moves the unlock
		// to 3 and the total to 100 + 4 = 104.
		PlayerPrefs.SetInt("OtkljucanoDo", 2);
		PlayerPrefs.SetInt("ScoreNivo1", 100);
		IgraScena s = Glavna2.BezMonstera(3);
		Pobedi(s);
		Assert.Equal(3, PlayerPrefs.GetInt("OtkljucanoDo"));
		// The cloud save is recorded with the new unlock value as a string.
		Assert.Equal(new object[] { "3" }, Pozivi("SacuvajNaCloud"));
		// A zombie is worth 4.
		Assert.Equal(4, PlayerPrefs.GetInt("highscoreNivo3"));
		Assert.Equal(4, PlayerPrefs.GetInt("ScoreNivo3"));
		Assert.Equal(104, PlayerPrefs.GetInt("UkupanScore"));
		Assert.False(s.hud.activeSelf);
		Assert.False(s.pauza.activeSelf);
		Assert.False(s.brus.gameObject.activeSelf);
		Assert.Equal(1, s.zvuci.ZvuciSvi[2].plays);
		ProsaoNivoEkran ekran = s.umreo.ProsaoEkran.GetComponent<ProsaoNivoEkran>();
		Assert.True(ekran.gameObject.activeInHierarchy);
		Assert.Equal("104", ekran.ScoreText.text);
		// The extra 2.6 s lets the "nagameover" ad call happen.
		Host.Run(2.6f);
		Assert.Contains("nagameover", Pozivi("Reklame"));

		// Continue loads level 2, the menu, with nivo set to the next level, 4, and UcitajSta 3,
		// which the menu tests show opens Ekran4.
		Tapni("ContinueDugme");
		Assert.Equal(2, Host.LoadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("nivo"));
		Assert.Equal(3, GlavnaPrviMeni.UcitajSta);
	}

	[Fact]
	public void PobedaNeSpustaNapredakNiBoljiRezultatIBezTelefonaNeCuvaNaCloud()
	{
		// With the platform set to the Windows editor, no SacuvajNaCloud call may be recorded.
		Host.Platform(RuntimePlatform.WindowsEditor);
		// The stored unlock (5) and best (50) are above what one zombie on level 2 yields, so the
		// win must leave both as they are.
		PlayerPrefs.SetInt("OtkljucanoDo", 5);
		PlayerPrefs.SetInt("highscoreNivo2", 50);
		PlayerPrefs.SetInt("ScoreNivo2", 50);
		IgraScena s = Glavna2.BezMonstera(2);
		Pobedi(s);
		Assert.True(s.umreo.ProsaoEkran.activeInHierarchy);
		Assert.Equal(5, PlayerPrefs.GetInt("OtkljucanoDo"));
		Assert.Equal(50, PlayerPrefs.GetInt("highscoreNivo2"));
		Assert.Equal(50, PlayerPrefs.GetInt("ScoreNivo2"));
		Assert.Empty(Pozivi("SacuvajNaCloud"));
	}

	[Fact]
	public void ProsaoEkranRestartNivoiIEscapeVracajuUMeniNaIstiNivo()
	{
		// Each pass rebuilds level 3 and wins it. Restart asks the menu for UcitajSta 3 and the
		// other two ask for 2, the level picker, with nivo staying at 3.
		foreach (string dugme in new string[] { "RestartDugme", "LevelsDugme", "Escape" })
		{
			Host.Reset();
			IgraScena s = Glavna2.BezMonstera(3);
			Pobedi(s);
			if (dugme == "Escape") Escape();
			else Tapni(dugme);
			Assert.Equal(2, Host.LoadedLevel);
			Assert.Equal(3, PlayerPrefs.GetInt("nivo"));
			Assert.Equal(dugme == "RestartDugme" ? 3 : 2, GlavnaPrviMeni.UcitajSta);
		}
	}

	[Fact]
	public void PosleNivoa6JednomObavestenjeDaJeStivenOtkljucan()
	{
		IgraScena s = Glavna2.BezMonstera(6);
		Pobedi(s);
		GameObject ekran = s.umreo.ProsaoEkran;
		Vector3 mesto = ekran.transform.position;
		// Taps on the win screen wait for the notice.
		Tapni("ContinueDugme");
		// Winning level 6 makes Continue load level 4 rather than the menu.
		Assert.Equal(4, Host.LoadedLevel);
		Host.Run(8);
		GameObject obavestenje = ekran.GetComponent<ProsaoNivoEkran>().EkranDaJeOtkljucanStiven;
		Assert.True(obavestenje.activeInHierarchy);
		// While the notice shows, the win screen sits elsewhere; closing the notice puts it back
		// in place.
		Assert.NotEqual(mesto, ekran.transform.position);

		Tapni("xDugmeStiven");
		Assert.False(obavestenje.activeSelf);
		Assert.Equal(mesto, ekran.transform.position);
		Tapni("ContinueDugme");
		Assert.Equal(2, Host.LoadedLevel);
		// Once the notice is closed, Continue goes to the menu with nivo at 7.
		Assert.Equal(7, PlayerPrefs.GetInt("nivo"));

		// Level 6 won again: no notice.
		s = Glavna2.BezMonstera(6);
		Pobedi(s);
		// 9 s is longer than the 8 s the first pass needed, so the notice would already show if it
		// were shown again.
		Host.Run(9);
		Assert.False(s.umreo.ProsaoEkran.GetComponent<ProsaoNivoEkran>().EkranDaJeOtkljucanStiven.activeSelf);
	}

	[Fact]
	public void ArapskiNasloviEkranaPosleNivoaCitajuIzabraniJezik()
	{
		// With "arapski" the level number comes before the LevelTekst text on both titles.
		PlayerPrefs.SetString("SetovanJezik", "arapski");
		PlayerPrefs.SetString("LevelTekst", "L");
		IgraScena s = Glavna2.BezMonstera(4);
		Pobedi(s);
		Assert.Equal("4 L", s.umreo.ProsaoEkran.GetComponent<ProsaoNivoEkran>().NaslovText.text);

		Host.Reset();
		PlayerPrefs.SetString("SetovanJezik", "arapski");
		PlayerPrefs.SetString("LevelTekst", "L");
		// A stored best far above the run keeps the high-score screen away, so the failure screen
		// shows directly.
		PlayerPrefs.SetInt("highscore", 99999);
		s = Glavna2.Napravi(4);
		Umri(s);
		Assert.Equal(" Failed  4 L", s.umreo.NijeProsaoEkran.GetComponent<UmreoSigurnoEkran>().NaslovText.text);
	}

	[Fact]
	public void SmrtTrosiZivotPrviZbirJeRekordPaNeuspehSaRestartom()
	{
		// Three lives drop to two. While lives remain, no refill time is written.
		PlayerPrefs.SetInt("BrojZivota", 3);
		// Level 1's score of 1234 is the whole run on level 2, so it becomes the best; the level
		// score is then reset to 0.
		PlayerPrefs.SetInt("ScoreNivo1", 1234);
		PlayerPrefs.SetString("LevelTekst", "L");
		IgraScena s = Glavna2.Napravi(2);
		Umri(s);
		Assert.Equal(2, PlayerPrefs.GetInt("BrojZivota"));
		Assert.False(PlayerPrefs.HasKey("sekunda"));
		// The run's total is the best so far; the run starts over.
		Assert.Equal(1234, PlayerPrefs.GetInt("highscore"));
		Assert.Equal(0, PlayerPrefs.GetInt("ScoreNivo1"));
		Assert.False(s.umreo.gameObject.activeSelf);
		Assert.False(s.hud.activeSelf);
		Assert.False(s.holder.activeSelf);
		HighscoreEkran rekord = s.umreo.HighScoreEkran.GetComponent<HighscoreEkran>();
		Assert.True(rekord.gameObject.activeInHierarchy);
		Host.Run(6);
		Assert.Equal("1234", rekord.Score.text);
		Tapni("FacebookDugme");
		// The Facebook button on the high-score screen passes the score as its argument.
		Assert.Equal(new object[] { 1234 }, Pozivi("FacebookSignIn"));

		Tapni("ContinueDugme");
		UmreoSigurnoEkran nije = s.umreo.NijeProsaoEkran.GetComponent<UmreoSigurnoEkran>();
		Assert.True(nije.gameObject.activeInHierarchy);
		Assert.False(rekord.gameObject.activeSelf);
		// The failure screen's texts are checked after one frame.
		Host.Frame();
		Assert.Equal("1234", nije.ScoreText.text);
		Assert.Equal("L 2  Failed ", nije.NaslovText.text);
		// Dying on level 2 sets Olaksaj2 to 1; another fact shows this count does not go past 5.
		Assert.Equal(1, PlayerPrefs.GetInt("Olaksaj2"));
		Assert.Equal(1, s.zvuci.ZvuciSvi[3].plays);
		Tapni("RestartDugme");
		Assert.Equal(2, Host.LoadedLevel);
		Assert.Equal(3, GlavnaPrviMeni.UcitajSta);
	}

	[Fact]
	public void PoslednjiZivotCuvaVremeDopuneIObavestenjeABezRekordaOdmahNeuspeh()
	{
		// On the last life with notifications "on", dying writes a refill time about 10 minutes
		// ahead and records one PushNotification.
		PlayerPrefs.SetInt("BrojZivota", 1);
		PlayerPrefs.SetString("notification", "on");
		PlayerPrefs.SetInt("highscore", 99999);
		PlayerPrefs.SetInt("Olaksaj3", 5);
		IgraScena s = Glavna2.Napravi(3);
		Umri(s);
		Assert.Equal(0, PlayerPrefs.GetInt("BrojZivota"));
		Assert.InRange(MinutaDoDopune(), 9.9, 10.1);
		Assert.Single(Pozivi("PushNotification"));
		Assert.False(s.umreo.HighScoreEkran.activeSelf);
		Assert.True(s.umreo.NijeProsaoEkran.activeInHierarchy);
		// The easing count stops at 5.
		Assert.Equal(5, PlayerPrefs.GetInt("Olaksaj3"));
		Tapni("LevelsDugme");
		Assert.Equal(2, Host.LoadedLevel);
		Assert.Equal(2, GlavnaPrviMeni.UcitajSta);
	}

	[Fact]
	public void OdNivoa6BezRekordaPrviPutLajkDrugiPutNistaTreciPutTvit()
	{
		// From level 6 on, failure screens without a new best cycle through three offers: a like
		// first, nothing second, a tweet third. Each tapped offer stores its pref key.
		PlayerPrefs.SetInt("highscore", 99999);
		IgraScena s = Glavna2.Napravi(7);
		Umri(s);
		Tapni("LikeDugme");
		Assert.Single(Pozivi("FacebookLike"));
		Assert.True(PlayerPrefs.HasKey("lajkovano"));
		Assert.True(s.umreo.NijeProsaoEkran.activeInHierarchy);
		Tapni("RestartDugme");

		s = Glavna2.Napravi(7);
		Umri(s);
		Assert.False(s.umreo.LikeEkran.activeSelf);
		Assert.False(s.umreo.TweetEkran.activeSelf);
		Assert.True(s.umreo.NijeProsaoEkran.activeInHierarchy);
		Tapni("RestartDugme");

		s = Glavna2.Napravi(7);
		Umri(s);
		Tapni("TweetDugme");
		Assert.Single(Pozivi("Tweet"));
		Assert.True(PlayerPrefs.HasKey("tvitovano"));
		Assert.True(s.umreo.NijeProsaoEkran.activeInHierarchy);
	}

	[Fact]
	public void PosleLajkaITvitaNudiOcenuKojaZoveRateIzObePutanje()
	{
		// The like and the tweet are both done, so the screen offers a rating instead, and tapping
		// it calls Rate but not Tweet.
		PlayerPrefs.SetString("lajkovano", "a");
		PlayerPrefs.SetString("tvitovano", "a");
		PlayerPrefs.SetInt("highscore", 99999);
		IgraScena s = Glavna2.Napravi(7);
		Umri(s);
		Tapni("RateDugme");
		Assert.Single(Pozivi("Rate"));
		Assert.Empty(Pozivi("Tweet"));
		Assert.True(PlayerPrefs.HasKey("rejtovano"));
		Assert.True(s.umreo.NijeProsaoEkran.activeInHierarchy);

		// A new best on the third end screen: the high-score screen's Continue offers it too.
		Host.Reset();
		PlayerPrefs.SetString("lajkovano", "a");
		PlayerPrefs.SetString("tvitovano", "a");
		PlayerPrefs.SetInt("brojPrikazivanja", 3);
		s = Glavna2.Napravi(7);
		Umri(s);
		// The run lets the high-score screen settle before its Continue is tapped.
		Host.Run(4);
		Tapni("ContinueDugme");
		Assert.True(s.umreo.RateEkran.activeInHierarchy);
		Tapni("xDugme");
		// Closing the rating offer with x stores no "rejtovano".
		Assert.False(PlayerPrefs.HasKey("rejtovano"));
		Assert.True(s.umreo.NijeProsaoEkran.activeInHierarchy);
	}

	[Fact]
	public void OtkazanoOzivljavanjeOdbrojavaDoSmrti()
	{
		// The countdown goes on from 30 and confirms the death at 0.
		PlayerPrefs.SetInt("BrojZivota", 3);
		// The lives count is set so that the confirmed death can be seen as 3 dropping to 2.
		IgraScena s = Glavna2.Napravi();
		// The message goes by name to the Komunikacija object, as the platform side would deliver
		// it.
		GameObject.Find("Komunikacija").SendMessage("OtkazaoOzivi");
		Assert.Equal("30", s.umreo.BrojSekundi.text);
		Host.Frame();
		Assert.Equal("29", s.umreo.BrojSekundi.text);
		// Within 1.1 s more the countdown ends: a life is spent and the high-score screen shows.
		Host.Run(1.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("BrojZivota"));
		Assert.True(s.umreo.HighScoreEkran.activeInHierarchy);
	}
}
