/*
 * Tests the start flow: the logo scene, the comic strip's taps and its skip button, each checked
 * through Host.LoadedLevel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTestovi : Osnova
{
	[Fact]
	public void LogoPrviPutVodiNaStripPosleNaMeni()
	{
		Host.Build(Scena.Logo);
		// On the first launch the logo stays until after 6 s, then loads the strip, sets
		// VecPaljeno and turns ads on.
		Host.Run(6);
		Assert.Equal(0, Host.LoadedLevel);
		Host.Run(1);
		Assert.Equal(1, Host.LoadedLevel);
		Assert.True(PlayerPrefs.HasKey("VecPaljeno"));
		Assert.Equal(1, PlayerPrefs.GetInt("UpaliReklame"));

		Host.Reset();
		Host.Echo(false);
		// Once VecPaljeno is set, the logo goes straight to the menu (level 2).
		PlayerPrefs.SetString("VecPaljeno", "nesto");
		Host.Build(Scena.Logo);
		Host.Run(7.5f);
		Assert.Equal(2, Host.LoadedLevel);
	}

	[Fact]
	public void StripTapPustaSledecuSlikuAPosleposlednjeMeni()
	{
		Host.Level(1);
		Host.Build(Scena.Strip);
		Animation slike = GameObject.Find("Slike").animation;
		// Taps play Anim2 to Anim8 in turn without leaving the strip, and the eighth tap loads the
		// menu.
		for (int i = 2; i <= 8; i++)
		{
			Scena.Tapni(GameObject.Find("Ostalo"));
			Assert.Equal("Anim" + i, slike.played.Last());
			Assert.Equal(1, Host.LoadedLevel);
		}
		Scena.Tapni(GameObject.Find("Ostalo"));
		Assert.Equal(2, Host.LoadedLevel);
		Assert.Equal(0, Host.ErrorCount);
	}

	[Fact]
	public void StripDugmeSkipOdmahVodiNaMeni()
	{
		Host.Level(1);
		Host.Build(Scena.Strip);
		Scena.Tapni(GameObject.Find("DugmeSkip"));
		Assert.Equal(2, Host.LoadedLevel);
	}
}
