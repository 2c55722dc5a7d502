using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MeniScena;

public class MeniTestovi : Osnova
{
	static List<string> Pozivi() { return Host.ActivityCalls.Select(p => p.Key).ToList(); }

	static List<object> Argumenti(string poziv)
	{
		return Host.ActivityCalls.Where(p => p.Key == poziv).Select(p => p.Value.Length > 0 ? p.Value[0] : null).ToList();
	}

	static string[] Otvoreni()
	{
		return new string[] { "PrviEkran", "DrugiEkran", "TreciEkran", "Ekran4", "FacebookEkran", "GoogleEkran" }
			.Where(ime => GameObject.Find(ime) != null).ToArray();
	}

	// M3
	[Fact]
	public void PrvoPaljenjePodrazumevanoGlavniEkranIReklamaJednom()
	{
		PlayerPrefs.SetInt("UpaliReklame", 1);
		Izgradi();
		Host.Run(0.1f);
		Assert.Equal(new[] { "PrviEkran" }, Otvoreni());
		Assert.Equal(1, PlayerPrefs.GetInt("Vibration"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("PaljenjePoRedu"));
		Assert.Equal(2, PlayerPrefs.GetInt("UpaliReklame"));
		Assert.Equal(new object[] { "napocetku" }, Argumenti("Reklame"));

		Host.Pause(true);
		Host.Pause(false);
		Assert.Equal(new object[] { "napocetku", "naonresume" }, Argumenti("Reklame"));
		GlavnaPrviMeni.FB = 1;
		Host.Pause(false);
		Assert.Equal(2, Argumenti("Reklame").Count);
		Assert.Equal(0, GlavnaPrviMeni.FB);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Theory]
	[InlineData(1, false, false, "FacebookEkran", 6)]
	[InlineData(1, true, false, "GoogleEkran", 6)]
	[InlineData(1, true, true, "PrviEkran", 6)]
	[InlineData(2, false, false, "DrugiEkran", 5)]
	[InlineData(3, false, false, "Ekran4", 5)]
	public void PaljenjeBiraEkranISvakoSestoNudiPrijavu(int ucitajSta, bool face, bool google, string ekran, int paljenje)
	{
		PlayerPrefs.SetInt("PaljenjePoRedu", 5);
		if (face) PlayerPrefs.SetString("FacebookLoged", "a");
		if (google) PlayerPrefs.SetString("GoogleLogovan", "a");
		GlavnaPrviMeni.UcitajSta = ucitajSta;
		Izgradi();
		Host.Frame();
		Assert.Equal(new[] { ekran }, Otvoreni());
		Assert.Equal(paljenje, PlayerPrefs.GetInt("PaljenjePoRedu"));
		Assert.Empty(Argumenti("Reklame"));
		Assert.Equal(0, Host.ErrorCount);
	}

	// M4
	[Fact]
	public void GlavniEkranZivotiDugmadIIzlazBezDijaloga()
	{
		Zivoti(3, 0);
		Izgradi();
		Host.Frame();
		Assert.Equal("3", E1.ZivotiSrce.text);
		Tapni("MoreGames");
		Tapni("Facebook");
		Tapni("Google+");
		Assert.Null(GameObject.Find("Google+"));
		Assert.Equal(new[] { "MoreApps", "FacebookSignIn", "GooglePlusSignIn" }, Pozivi());
		Assert.Equal(-1, Argumenti("FacebookSignIn")[0]);

		Tapni("Settings");
		Assert.True(E1.SettingsEkran.activeSelf);
		Taster();
		Assert.False(Host.QuitRequested);
		E1.SettingsEkran.SetActive(false);
		Tapni("Srce");
		Assert.Equal("ProveriOnline", Pozivi().Last());
		Taster();
		Assert.False(E1.EkranGledajVideoDaDobijesZivot.activeSelf);
		Assert.False(Host.QuitRequested);
		Tapni("Srce");
		Tapni("OKEkranGledajVideoDaDobijesZivot");
		Assert.False(E1.EkranGledajVideoDaDobijesZivot.activeSelf);
		Assert.True(E1.EkranNijeOnline.activeSelf);
		Tapni("UgasiDijalogEkranNijeOnline");
		Assert.False(E1.EkranNijeOnline.activeSelf);
		Taster();
		Assert.True(Host.QuitRequested);

		Tapni("Credits");
		Assert.True(E1.CreditsEkran.activeSelf);
		Assert.False(E1.gameObject.activeSelf);
		E1.gameObject.SetActive(true);
		Tapni("Play");
		Assert.Equal(new[] { "DrugiEkran" }, Otvoreni());
		Assert.Equal(0, Host.ErrorCount);
	}

	[Theory]
	[InlineData(false, false, 7.25f)]
	[InlineData(true, false, 5f)]
	[InlineData(false, true, 5f)]
	[InlineData(true, true, 0f)]
	public void PrijavaRasporedjujeDugmadILeaderboard(bool face, bool google, float triKomada)
	{
		if (face) PlayerPrefs.SetString("FacebookLoged", "a");
		Izgradi();
		Host.Frame();
		if (google) Java("UlogovaoSeNaGoogle");
		Assert.Equal(!face, E1.FacebookDugme.activeSelf);
		Assert.Equal(!google, E1.GoogleDugme.activeSelf);
		Assert.Equal(triKomada, E1.DugmiciTriKomada.transform.localPosition.x);
		Tapni("Leaderboard");
		Assert.Equal(google, Pozivi().Contains("Leaderboard"));
		Assert.Equal(!google, E1.LeaderBoardEkran.activeSelf);
		Assert.Equal(google, E1.gameObject.activeSelf);
	}
}
