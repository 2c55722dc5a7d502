// Stand-in for the PlayerPrefsX array helper (outside code), written from its callers: int and float arrays kept in PlayerPrefs as comma-separated text.
using System.Globalization;
using UnityEngine;

public class PlayerPrefsX {

	public static void SetIntArray(string kljuc, int[] niz){
		string[] delovi = new string[niz.Length];
		for(int i=0;i<niz.Length;i++)
			delovi[i] = niz[i].ToString(CultureInfo.InvariantCulture);
		PlayerPrefs.SetString(kljuc, string.Join(",", delovi));
	}

	/// <summary>
	/// A missing key or an empty array gives an empty array.
	/// </summary>
	public static int[] GetIntArray(string kljuc){
		string[] delovi = Delovi(kljuc);
		int[] niz = new int[delovi.Length];
		for(int i=0;i<delovi.Length;i++)
			niz[i] = int.Parse(delovi[i], NumberStyles.Integer, CultureInfo.InvariantCulture);
		return niz;
	}

	public static void SetFloatArray(string kljuc, float[] niz){
		string[] delovi = new string[niz.Length];
		for(int i=0;i<niz.Length;i++)
			delovi[i] = niz[i].ToString("R", CultureInfo.InvariantCulture);
		PlayerPrefs.SetString(kljuc, string.Join(",", delovi));
	}

	public static float[] GetFloatArray(string kljuc){
		string[] delovi = Delovi(kljuc);
		float[] niz = new float[delovi.Length];
		for(int i=0;i<delovi.Length;i++)
			niz[i] = float.Parse(delovi[i], NumberStyles.Float, CultureInfo.InvariantCulture);
		return niz;
	}

	static string[] Delovi(string kljuc){
		if(!PlayerPrefs.HasKey(kljuc))
			return new string[0];
		string tekst = PlayerPrefs.GetString(kljuc);
		if(tekst.Length == 0)
			return new string[0];
		return tekst.Split(',');
	}
}
