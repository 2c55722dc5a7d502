// The start: plays the host's part. It builds the logo scene, runs it, and builds each level the game asks
// for, printing what happens. Prefs are saved beside the program, so a second run takes the later-launch route.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Host.PrefsFile(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Host.OnLevel(1, Scena.Strip);
		Host.OnLevel(2, delegate { Scena.Meni(); });
		Host.Level(0);
		Host.Build(Scena.Logo);
		Host.Run(8);
		// The comic strip: a tap on the picture plays the next panel, until the menu loads.
		for (int i = 0; i < 10 && Host.LoadedLevel == 1; i++)
		{
			Console.WriteLine("[host] tap on the comic strip");
			Scena.Tapni(GameObject.Find("Ostalo"));
		}
		Host.Run(1);
		foreach (string ekran in new string[] { "PrviEkran", "DrugiEkran", "CetvrtiEkran", "FacebookEkran", "GoogleEkran" })
			if (GameObject.Find(ekran) != null) Console.WriteLine("[host] screen open: " + ekran);
		Console.WriteLine("[host] lives on the heart: " + GameObject.Find("ZivotiSrce").GetComponent<TextMesh>().text);
		Console.WriteLine("[host] the activity was asked: " + string.Join(", ", Host.ActivityCalls.ConvertAll(p => p.Key)));
		PlayerPrefs.Save();
	}
}
