// The bridge's two scenes for the tests: Komunikacija with the real screens its fields name and the AdColony
// object, in the menu (PrvaScena, only the main screen open) or in gameplay (Glavna2, the death screen open).
using UnityEngine;

public static class KomunikacijaScena
{
	public static Komunikacija Most;
	/// <summary>The screens the bridge looks up by name: the pre-level screen and the Stiven dialog.</summary>
	public static GameObject Ekran4, StivenZakljucan;

	static T Ekran<T>(string ime) where T : MonoBehaviour, new()
	{
		T s = Scena.Skripta<T>(ime, null, false);
		s.gameObject.SetActive(false);
		return s;
	}

	static Komunikacija ZajednickiDeo(bool prvaScena)
	{
		Scena.Kamera();
		Scena.Skripta<AdColonyRenvoria>("AddColonyRenvoriaGame");
		Komunikacija k = Scena.Skripta<Komunikacija>("Komunikacija", null, false);
		k.PrvaScena = prvaScena;
		Settings s = Ekran<Settings>("SettingsEkran");
		s.prvaScena = prvaScena;
		Scena.Popuni(s);
		k.SettingsEkran = s.gameObject;
		Most = k;
		return k;
	}

	public static void Meni()
	{
		Host.Level(2);
		Komunikacija k = ZajednickiDeo(true);
		Ekran1 e1 = Scena.Skripta<Ekran1>("PrviEkran", null, false);
		Ekran2 e2 = Ekran<Ekran2>("DrugiEkran");
		Ekran4 e4 = Ekran<Ekran4>("Ekran4");
		FacebookEkran fb = Ekran<FacebookEkran>("FacebookEkran");
		GoogleEkran g = Ekran<GoogleEkran>("GoogleEkran");
		LeaderBoardEkran lb = Ekran<LeaderBoardEkran>("LeaderBoardEkran");
		EkranZaOtkljucavanjeStivena st = Ekran<EkranZaOtkljucavanjeStivena>("EkranZaStivenaLocked");
		k.PrviEkran = fb.PrviEkran = g.PrviEkran = lb.Ekran1 = e2.PrviEkran = e1.gameObject;
		k.DrugiEkran = e1.DrugiEkran = e2.gameObject;
		k.FacebookEkran = fb.gameObject;
		k.GoogleEkran = fb.GoogleEkran = g.gameObject;
		k.LeaderBoardEkran = e1.LeaderBoardEkran = lb.gameObject;
		k.EkranNemaVideoOglasa = e1.EkranNemaVideoOglasa = Scena.Objekat("EkranNemaVideoOglasa", null, false);
		k.EkranNijeOnline = e1.EkranNijeOnline = Scena.Objekat("EkranNijeOnline", null, false);
		e1.SettingsEkran = k.SettingsEkran;
		foreach (MonoBehaviour s in new MonoBehaviour[] { e1, e2, e4, fb, g, lb, st }) Scena.Popuni(s);
		st.EkranzaOtkljucanogStivena.transform.parent = null;
		st.EkranzaOtkljucanogStivena.SetActive(false);
		TimeSkripta t = Scena.Skripta<TimeSkripta>("TimeGame", null, false);
		t.Srce1 = e1.ZivotiSrce;
		t.Srce2 = e2.ZivotiSrce;
		t.Srce4 = e4.ZivotiSrce;
		Scena.Popuni(t);
		k.TimeGame = t.gameObject;
		Ekran4 = e4.gameObject;
		StivenZakljucan = st.gameObject;
	}

	/// <summary>Gameplay after a death: the revive dialog (the death screen's first child) is up, the HUD,
	/// weapons and pause button are hidden.</summary>
	public static void Igra()
	{
		Host.Level(4);
		Komunikacija k = ZajednickiDeo(false);
		GameObject umreo = Scena.Objekat("UmreoEkran");
		Scena.Objekat("DijalogOzivi", umreo);
		UmreoSkripta u = umreo.AddComponent<UmreoSkripta>();
		u.KomunikacijaGame = k.gameObject;
		u.zvuci = Scena.Skripta<ZvuciSkriptaGlavna>("ZvuciGlavna");
		Scena.Popuni(u);
		u.Pauza.SetActive(false);
		u.OruzjaSve.SetActive(false);
		u.HUD.SetActive(false);
		k.UmreoEkran = umreo;
	}
}
