// The start: plays the host's part. It builds the logo scene, runs it, and builds each level the game asks
// for, printing what happens; in the menu and the level it taps as a player would. Prefs are saved beside the
// program, so a second run takes the later-launch route.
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
		Host.OnLevel(2, MeniScena.Gradi);
		Host.OnLevel(3, Scena.Preloader);
		Host.OnLevel(4, delegate { IgraScena.Glavna2(); });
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
		foreach (string ekran in new string[] { "PrviEkran", "DrugiEkran", "TreciEkran", "Ekran4", "FacebookEkran", "GoogleEkran" })
			if (GameObject.Find(ekran) != null) Console.WriteLine("[host] screen open: " + ekran);
		Console.WriteLine("[host] lives on the heart: " + MeniScena.E1.ZivotiSrce.text);
		Console.WriteLine("[host] the activity was asked: " + string.Join(", ", Host.ActivityCalls.ConvertAll(p => p.Key)));

		// The sign-in prompts close with the back key; then Play, the highest open level, Brus, PlayFinal.
		for (int i = 0; i < 2 && GameObject.Find("Play") == null; i++)
		{
			Host.KeyUp(KeyCode.Escape);
			Host.Frame();
		}
		Tapni("Play");
		int nivo = Math.Min(PlayerPrefs.GetInt("OtkljucanoDo") + 1, 12);
		if (nivo > 6)
		{
			Tapni("StrelicaDesno");
			Host.Run(3);
		}
		Tapni("Level" + nivo);
		Tapni("BrusDugme");
		Tapni("PlayFinal");
		Host.Run(2);
		if (Host.LoadedLevel != 4)
		{
			Console.WriteLine("[host] the level did not start");
			PlayerPrefs.Save();
			return;
		}

		bool tutorijal = GameObject.Find("TutorialIOstalo") != null;
		Console.WriteLine("[host] tutorial shown: " + (tutorijal ? "yes, tap Skip" : "no, seen before"));
		if (tutorijal) Tapni("DugmeSkipTutorial");
		// A few seconds of play: walk right, then hold fire.
		IgraScena.Drzi(GameObject.Find("DugmeDesno").transform, 60);
		IgraScena.Drzi(GameObject.Find("DugmePucaj").transform, 180);
		TestSkriptaZaKraj kraj = GameObject.Find("Monsteri").GetComponent<TestSkriptaZaKraj>();
		Console.WriteLine("[host] monsters killed/total: " + kraj.ScoreExperience2.text);
		Console.WriteLine("[host] health: " + GameObject.Find("BrusCeo").GetComponent<PomerajBrusa>().Health);
		Console.WriteLine("[host] score: " + kraj.UkupanBrojPoena());
		PlayerPrefs.Save();
	}

	static void Tapni(string dugme)
	{
		Console.WriteLine("[host] tap " + dugme);
		MeniScena.Tapni(dugme);
	}
}
