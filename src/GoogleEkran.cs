/*
 * A full-screen panel driven by mouse or touch raycasts: a press records and animates the hit
 * object, and a release counts as a click only if it hits that same object. Escape or "BackDugme"
 * swaps back to PrviEkran. "LogInDugme" asks the Komunikacija object to sign in. The public
 * LogovaoSeNaGoogle and LogovaoSeGoogle methods perform the same panel swap as Back.
 */
using UnityEngine;
using System.Collections;

public class GoogleEkran : MonoBehaviour 
{
	public GameObject ZvukGame;
	public GameObject KomunikacijaGame;
	public GameObject PrviEkran;
	/// <summary>
	/// Name of the object hit on press; string.Empty means the press hit nothing and the release is
	/// ignored.
	/// </summary>
	string rez;
	void Start () 
	{
		// Looks up the scene object named "Komunikacija", replacing any Inspector value.
		KomunikacijaGame = GameObject.Find("Komunikacija");
	
	}
	
	void Update () 
	{
		//Ukoliko se pusti ESC, vracamo se na prvi ekran
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			PrviEkran.SetActive(true);
			this.gameObject.SetActive(false);	
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)
				AnimateButton(GameObject.Find(rez),1);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),2);
				string rez1 = RaycastFunct(Input.mousePosition);
				// Dragging off the pressed object before release cancels the click, though the
				// button still shrinks back.
				if(rez == rez1)
				{
					if(rez1 == "BackDugme")
					{
						PrviEkran.SetActive(true);
						this.gameObject.SetActive(false);	
					}
					else if(rez1  == "LogInDugme")
					{
						StartCoroutine(Google());
					}
				}
			}
		}
	}
	
	public void LogovaoSeNaGoogle()
	{
		PrviEkran.SetActive(true);
		this.gameObject.SetActive(false);	
	}
	
	public void LogovaoSeGoogle(string p)
	{
		PrviEkran.SetActive(true);
		this.gameObject.SetActive(false);
		
	}
	
	void AnimateButton(GameObject btn,int Onoff)
	{
		if(Onoff == 1)
		{
			ZvukGame.SendMessage("PustiZvuk",1);
			btn.animation["DugmeScaleUp"].speed = 1f;
			btn.animation.Play("DugmeScaleUp");
		}
		else{
			// A speed of -1 starting from normalizedTime 1 plays the scale-up clip backwards from
			// its end, so the button returns to its resting size.
			btn.animation["DugmeScaleUp"].speed = -1f;
			btn.animation["DugmeScaleUp"].normalizedTime = 1f;
			btn.animation.Play("DugmeScaleUp");
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward *4.71f);
		
		// Hits are limited to 30 units from the main camera; the first collider's transform name
		// identifies the button.
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	IEnumerator Google()
	{
		KomunikacijaGame.SendMessage("UlogujSeNaGoogle");
		yield return null;
	}
}
