/*
 * Stores the string it receives in PlayerPrefs under the key JezikIzSistemaJe.
 */
using UnityEngine;

public class RezervnaKomunikaciona : MonoBehaviour
{
	private void JezikIzSistemaJe(string jezik)
	{
		PlayerPrefs.SetString("JezikIzSistemaJe", jezik);
	}
}
