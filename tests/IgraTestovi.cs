using System.Linq;
using UnityEngine;
using Xunit;

public class IgraTestovi : Osnova
{
	static int Padova(IgraScena s)
	{
		return s.kutije.KutijeZaOruzja.Where(k => k != null).Sum(k => k.transform.GetChild(0).animation.played.Count);
	}

	static int Zvucalo(AudioSource[] zvuci) { return zvuci.Sum(z => z.plays); }

	[Fact]
	public void IgracIdeDugmicimaNaTelefonuIOkreceSe()
	{
		IgraScena s = IgraScena.Napravi();
		Transform brus = s.brus.transform;
		IgraScena.Drzi(s.brus.DugmeDesno, 60);
		Assert.InRange(brus.position.x, 9, 10.3f);
		Assert.Equal(0, brus.rotation.y);

		IgraScena.Drzi(s.brus.DugmeLevo, 30);
		Assert.True(PomerajBrusa.OkrenutLevo);
		Assert.NotEqual(0, brus.rotation.y);
		Assert.True(brus.position.x < 9);

		// After the tutorial the walk range is the whole level.
		s.brus.gameObject.SendMessage("ZavrsenTutorijal");
		IgraScena.Drzi(s.brus.DugmeDesno, 120);
		Assert.True(brus.position.x > 12);
	}

	[Fact]
	public void IgracIdeTasterimaADBezTelefona()
	{
		Host.Platform(RuntimePlatform.WindowsEditor);
		IgraScena s = IgraScena.Napravi();
		Host.KeyDown(KeyCode.D);
		Host.Run(1);
		Host.KeyUp(KeyCode.D);
		Host.Frame();
		float x = s.brus.transform.position.x;
		Assert.True(x > 1);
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
		IgraScena s = IgraScena.Napravi(1, 2);
		Assert.Equal(140, s.brus.Health);
		Assert.Equal("Stiven-Sigal", s.brus.BrusMaterijal.mainTexture.name);
		Assert.True(s.brus.Delovi2[25].activeSelf);

		Host.Reset();
		s = IgraScena.Napravi(1, 1);
		Assert.Equal(100, s.brus.Health);
		Assert.Equal("Brus-Vilis", s.brus.BrusMaterijal.mainTexture.name);
	}

	[Fact]
	public void UdaracMonstrumaSkidaHealthIBaroveSaPauzomIzmedju()
	{
		PlayerPrefs.SetInt("Vibration", 1);
		IgraScena s = IgraScena.Napravi();
		ZombiUpravljanje zombi = s.Monstrum<ZombiUpravljanje>(1.5f);
		for (int i = 0; i < 300 && s.brus.Health == 100; i++) Host.Frame();
		Assert.Equal(94, s.brus.Health);
		Assert.True(s.brus.CrveniOkvir.activeSelf);
		Assert.Contains(26, TouchSense.OdigraniEfekti);
		Assert.False(s.health.Bar5.transform.GetChild(5).gameObject.activeSelf);
		Assert.True(s.health.Bar4.transform.GetChild(5).gameObject.activeSelf);

		// A second hit inside the 0.7 s grace takes nothing.
		s.brus.Damage(12);
		Assert.Equal(94, s.brus.Health);
		Host.Run(0.8f);
		s.brus.Damage(12);
		Assert.Equal(88, s.brus.Health);
	}

	[Fact]
	public void NaNuliUmireJavljaUmreoEkranuIKutijeStaju()
	{
		IgraScena s = IgraScena.Napravi();
		Host.Run(6);
		Assert.True(Padova(s) > 0);
		s.brus.Health = 5;
		s.brus.Damage(0);
		Assert.True(s.brus.Health <= 0);
		Assert.Contains(Host.ActivityCalls, p => p.Key == "FlurryEventZavrsioNivo");
		Assert.Contains("UmireDesno", s.brus.animation.played);
		Time.timeScale = 1;
		Host.Run(10);
		int pale = Padova(s);
		Host.Run(30);
		Assert.Equal(pale, Padova(s));
	}
}
