/*
 * Sets up and runs the level-failed screen. Start lines the screen up with the camera, plays the
 * failure sound and menu music according to the stored settings, and fills in the total score,
 * level title and kill counter. It also shows one of two characters, counts failures per level,
 * and shows the two hat objects only late in month 12 or early in month 1. A coroutine waits 2 s
 * before messaging Komunikacija. Update animates a pressed button and loads scene 2 when the
 * release lands on the same object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UmreoSigurnoEkran : MonoBehaviour
{

		public GameObject ZvukGame;
		public AudioSource Muzika;
		string rez=string.Empty;
		public GameObject Brus, Stiven;
		public TextMesh ScoreText;
		public TextMesh NaslovText;
		int nivo;
		float jacina;
		public TextMesh ppPrviBroj, ppDrugiBroj;
		public GameObject MonstersKilledTextOF, MonstersKilledText, Kapa1, Kapa2;
	void Start ()
	{

		gameObject.transform.position = new Vector3(Camera.main.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
		StartCoroutine (CekajMuziku ());
		if (PlayerPrefs.GetInt ("Sounds") == 1) {

						ZvukGame.SendMessage ("PustiZvuk", 3);
				}

				ScoreText.text = PlayerPrefs.GetInt ("UkupanScore").ToString ();
				if (PlayerPrefs.GetInt ("Karakter") == 1) {
			Brus.SetActive(true);
				} else {
			Stiven.SetActive(true);
				}

		nivo = PlayerPrefs.GetInt ("nivo");

		// Failure counter per level, read as 0 when missing and raised by one per failure until it
		// reaches 5; level 12 is never counted. Example: a stored 4 becomes 5, and later failures
		// leave it at 5.
		int dd = PlayerPrefs.GetInt (("Olaksaj" + nivo), 0);
			if (dd != 5) { 
			if (nivo != 12) {
				dd = dd + 1;
				PlayerPrefs.SetInt ("Olaksaj" + nivo, dd);
			}

		}

		// The language the player chose; Arabic puts the number first.
		if (PlayerPrefs.GetString ("SetovanJezik") == "arapski") {
			NaslovText.text = " Failed  " + nivo.ToString ()+" "+ PlayerPrefs.GetString("LevelTekst");
				} else {
						NaslovText.text = PlayerPrefs.GetString("LevelTekst") +" "+ nivo.ToString () + "  Failed ";
				}

		// Level 12 shows one number, moved to a fixed spot, instead of the two-number counter the
		// other levels use.
		if(nivo!=12)
		{
			MonstersKilledTextOF.SetActive(true);
			MonstersKilledText.SetActive(false);
			ppDrugiBroj.gameObject.SetActive(true);
			ppPrviBroj.text = PlayerPrefs.GetInt("ppprvibroj").ToString();
			ppDrugiBroj.text = PlayerPrefs.GetInt("ppdrugibroj").ToString();
		}
		else
		{
			MonstersKilledTextOF.SetActive(false);
			MonstersKilledText.SetActive(true);
			ppDrugiBroj.gameObject.SetActive(false);
			ppPrviBroj.transform.localPosition = new  Vector3(3.35f, 1.14f, -0.4810982f);
			ppPrviBroj.text = PlayerPrefs.GetInt("ppprvibroj").ToString();
		}

		if(DateTime.Now.Month==12)
		{
			if(DateTime.Now.Day>20)
			{
				
				Kapa1.SetActive(true);
				Kapa2.SetActive(true);
			}
			else
			{
				Kapa1.SetActive(false);
				Kapa2.SetActive(false);
			}
		}
		else
		{
			if(DateTime.Now.Month==1)
			{
				if(DateTime.Now.Day<5)
				{
					Kapa1.SetActive(true);
					Kapa2.SetActive(true);
				}
				else
				{
					
					Kapa1.SetActive(false);
					Kapa2.SetActive(false);
				}
			}
			else
			{
				
				Kapa1.SetActive(false);
				Kapa2.SetActive(false);
			}
		}


	}

	IEnumerator CekajMuziku()
	{
			if (PlayerPrefs.GetInt ("Music") == 1) {
						ZvukGame.SendMessage ("UkljuciPozadinskuIzMenija");
				}
		yield return new WaitForSeconds(2.0f);
		// Needs an active object named Komunikacija; otherwise GameObject.Find returns null and
		// this call throws.
		GameObject.Find ("Komunikacija").SendMessage("Reklame","nagameover");


		yield return null;
	}

    void Update()
		{
				if(Input.GetKeyUp(KeyCode.Escape))
				{
			GlavnaPrviMeni.UcitajSta = 2;
						Application.LoadLevel (2);
				}

				if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
						if (rez != string.Empty) {
								AnimateButton (GameObject.Find (rez), 1);
						}
				}
				// A click counts only if the press and the release hit objects with the same name.
				// A press on empty space leaves rez empty, so the release is ignored.
				if (Input.GetMouseButtonUp(0) && rez != string.Empty) {
			Debug.Log(rez);
						AnimateButton (GameObject.Find (rez), 2);
						string rez1 = RaycastFunct (Input.mousePosition);
				if (rez == rez1) {
						if (rez1 == "LevelsDugme") {
							// Both buttons load scene index 2 and differ only in the value they
							// leave in GlavnaPrviMeni.UcitajSta.
							GlavnaPrviMeni.UcitajSta = 2;
									Application.LoadLevel(2);
								}
					if (rez1 == "RestartDugme") {
							GlavnaPrviMeni.UcitajSta = 3;
									Application.LoadLevel(2);
								}

						}

				}

		}
	/// <summary>
	/// Returns the name of the first object hit within 70 units along the camera ray through the
	/// screen point, or an empty string on a miss.
	/// </summary>
	string RaycastFunct(Vector3 tach)
     {
           RaycastHit hit;
		Ray ray;

           ray = Camera.main.ScreenPointToRay (tach+new Vector3(0,0,4.71f));
			bool pogodak = Physics.Raycast (ray, out hit, 70);
			if (pogodak == true)
			{

				return hit.transform.name;
			}

			return string.Empty;




    }
	


    void AnimateButton(GameObject btn, int Onoff)
	{
		if (btn.name!="Zatamni") {
			if (Onoff == 1) {
					if (PlayerPrefs.GetInt ("Sounds") == 1) {
							ZvukGame.SendMessage ("PustiZvuk", 1);
					}
					btn.animation ["DugmeScaleUp"].speed = 1;
					btn.animation.Play ("DugmeScaleUp");
			} else {
					// A release plays the same clip backward from its end (speed -1, normalized
					// time 1) to undo the press scale; Zatamni is never animated.
					btn.animation ["DugmeScaleUp"].speed = -1;
					btn.animation ["DugmeScaleUp"].normalizedTime = 1;
					btn.animation.Play ("DugmeScaleUp");
			}
		}
	}
}
