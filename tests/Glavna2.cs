// The gameplay scene as a test opens it: the level and the character the menu saves, then the start's builder.
using UnityEngine;

public static class Glavna2
{
	/// <summary>A later launch (the tutorial seen) of level nivo with karakter (1 Brus, 2 Stiven); a frame runs Start.</summary>
	public static IgraScena Napravi(int nivo = 1, int karakter = 1)
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		return SaTutorijalom(nivo, karakter);
	}

	/// <summary>As Napravi, on a first launch unless the test saved `Tutorial`: the tutorial shows.</summary>
	public static IgraScena SaTutorijalom(int nivo = 1, int karakter = 1)
	{
		PlayerPrefs.SetInt("nivo", nivo);
		PlayerPrefs.SetInt("Karakter", karakter);
		IgraScena s = null;
		Host.Level(4);
		Host.Build(delegate { s = IgraScena.Glavna2(); });
		Host.Frame();
		return s;
	}

	/// <summary>A level tuned to no monsters of its own, so the test's monsters are all there is.</summary>
	public static IgraScena BezMonstera(int nivo = 1)
	{
		MonsteriTestovi.Podesi(nivo, new int[0], new int[0], new float[0]);
		return Napravi(nivo);
	}

	/// <summary>A monster with script T, on the holder at x, as the level's prefabs are made.</summary>
	public static T Monstrum<T>(this IgraScena s, float x) where T : MonoBehaviour, new()
	{
		T m = null;
		Host.Build(delegate
		{
			m = (T)IgraScena.NoviMonstrum(typeof(T), s.holder);
			m.transform.position = new Vector3(x, 0, 0);
		});
		return m;
	}
}
