/*
 * Chooses the first screen at startup from a saved launch counter and the static UcitajSta value,
 * seeds default settings in PlayerPrefs, and sends ad requests to the Komunikacija object at start
 * and on resume.
 */
using UnityEngine;
using System.Collections;

public class GlavnaPrviMeni : MonoBehaviour {
	public AudioSource PozadinskaPrvi;
	public GameObject JeziciXDugme;		//X za jezik
	public GameObject FacebookEkran;
	public GameObject JeziciEkran;
	public GameObject GoogleEkran;
	public GameObject PrviEkran;
	public GameObject DrugiEkran;
	public GameObject TreciEkran;
	public GameObject CetvrtiEkran;
	private bool FaceLogovan;
	private bool GoogleLogovan;
	
	private int PaljenjePoRedu;
	private bool PaliFaceGoogle;
	
	private bool boolzareklame;
	
	public static int FB;
	
	/// <summary>
	/// Selects the screen Start opens: 1 or 0 opens PrviEkran, 2 opens DrugiEkran and 3 opens
	/// CetvrtiEkran. Only 1 advances the launch counter.
	/// </summary>
	public static int UcitajSta=1;
	
	public static bool boolFaceGPlusTwit;
	void Awake () {
		
	}
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey("Vibration"))
		{
			
		}
		else
		{
			PlayerPrefs.SetInt("Vibration",1);
			PomerajBrusa.vibracija=true;
		}
		if (PlayerPrefs.HasKey("Music"))
		{
			if (PlayerPrefs.GetInt("Music")==0)
			{
				PozadinskaPrvi.volume=0f;
			}
		}
		else
		{
			PlayerPrefs.SetInt("Music",1);
		}
		if (PlayerPrefs.HasKey("PaljenjePoRedu"))
		{
			PaljenjePoRedu=PlayerPrefs.GetInt("PaljenjePoRedu");
			if (UcitajSta == 1)
			{
				PaljenjePoRedu++;
				PlayerPrefs.SetInt("PaljenjePoRedu",PaljenjePoRedu);
			}
		}
		else
		{
			PaljenjePoRedu=1;
			PlayerPrefs.SetInt("PaljenjePoRedu",PaljenjePoRedu);
			UcitajSta=0;
		}
		// Every sixth counted launch shows a login screen. A stored counter of 5 becomes 6, 6 % 6
		// == 0, and Facebook opens if not logged in there, else Google, else PrviEkran.
		if (PaljenjePoRedu % 6 ==0)
		{
			PaliFaceGoogle=true;
		}
		
		if (PlayerPrefs.HasKey("FacebookLoged"))
		{
			FaceLogovan=true;
		}
		if (PlayerPrefs.HasKey("GoogleLogovan"))
		{
			GoogleLogovan=true;
		}
		
		if (UcitajSta==1 && PaliFaceGoogle)
		{
			if (!FaceLogovan)
			{
				FacebookEkran.SetActive(true);
			}
			else
			{
				if (!GoogleLogovan)
				{
					GoogleEkran.SetActive(true);
				}
				else
				{
					PrviEkran.SetActive(true);
				}
			}
		}
		else
		{
			if (UcitajSta==1)
			{
				PrviEkran.SetActive(true);
			}
			else if (UcitajSta==2)
			{
				DrugiEkran.SetActive(true);
			}
			else if (UcitajSta==3)
			{
				CetvrtiEkran.SetActive(true);
			}
			else if (UcitajSta==0)
			{
				PrviEkran.SetActive(true);
			}
		}
		
		// A value of 1 is changed to 2, so the opening ad request goes out once, after a
		// 0.01-second wait.
		if (PlayerPrefs.GetInt ("UpaliReklame")==1)
		{
			PlayerPrefs.SetInt ("UpaliReklame",2);
			StartCoroutine(PustiReklamePosle3sek());
		}
	}
	IEnumerator PustiReklamePosle3sek()
	{
		yield return new WaitForSeconds (0.01f);
		GameObject.Find("Komunikacija").SendMessage("Reklame","napocetku");
	}
	void OnApplicationPause(bool status) {
        if (status == false)
		{
			// A resume sends the resume ad request only when FB is 0; otherwise FB is decremented,
			// so it counts resumes to skip.
			if (FB == 0)
			{
				GameObject.Find("Komunikacija").SendMessage("Reklame","naonresume");
			}
			else
			{
				FB--;
			}
		}   
    }
}
