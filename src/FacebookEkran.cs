/*
 * Runs a screen whose LogInDugme sends UlogujSeNaFace to the object named Komunikacija. Leaving by
 * Escape, the back button or either login callback opens GoogleEkran when LogovanNaGoogle is
 * false, otherwise PrviEkran. That flag is set at Start from the GoogleLogovan PlayerPrefs key and
 * can change later through LogovaoSeNaGoogle and IzlogovaoSeNaGoogle.
 */
using UnityEngine;
using System.Collections;

public class FacebookEkran : MonoBehaviour {
	public GameObject ZvukGame;
	public GameObject KomunikacijaGame;
	public GameObject GoogleEkran;
	public GameObject PrviEkran;
	private string rez;
	
	private bool LogovanNaGoogle;
	// Use this for initialization
	void Start () {
		// The object found by the name Komunikacija replaces whatever was assigned in the
		// Inspector.
		KomunikacijaGame=GameObject.Find("Komunikacija");
		if (PlayerPrefs.HasKey("GoogleLogovan"))
		{
			LogovaoSeNaGoogle();
		}
		else
		{
			IzlogovaoSeNaGoogle();
		}
	}
	public void LogovaoSeNaGoogle()
	{
		LogovanNaGoogle=true;
	}
	
	/// <summary>
	/// This method and LogovaoSeFacebook(string) leave the screen the same way; the string argument
	/// is not read.
	/// </summary>
	public void LogovaoSeNaFacebook()
	{
		if (!LogovanNaGoogle)
		{
			GoogleEkran.SetActive(true);
		}
		else
		{
			PrviEkran.SetActive(true);
		}
		gameObject.SetActive(false);
	}
	public void IzlogovaoSeNaGoogle()
	{
		LogovanNaGoogle=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (!LogovanNaGoogle)
			{
				GoogleEkran.SetActive(true);
			}
			else
			{
				PrviEkran.SetActive(true);
			}
			gameObject.SetActive(false);			
	    }
		if (Input.GetMouseButtonDown(0))
		{        rez = RaycastFunct(Input.mousePosition);
	        	 if (rez != string.Empty)
	        	 {
	                AnimateButton(GameObject.Find(rez), 1);
	        	 }
		}
	    else if(Input.GetMouseButtonUp(0))
	    {
	        if (rez != string.Empty)
	        {
	            AnimateButton(GameObject.Find(rez), 2);
	        }
	        string rez2 = RaycastFunct(Input.mousePosition);
			
	        if(rez == rez2)
	        {
				if (rez2=="BackDugme")
				{
					if (!LogovanNaGoogle)
					{
						GoogleEkran.SetActive(true);
					}
					else
					{
						PrviEkran.SetActive(true);
					}
					gameObject.SetActive(false);
				}
				if (rez2 =="LogInDugme")
				{
					
					StartCoroutine(Facebook());
				}
			}
	    }
	}
	
	public void LogovaoSeFacebook(string p)
	{
		if (!LogovanNaGoogle)
		{
			GoogleEkran.SetActive(true);
		}
		else
		{
			PrviEkran.SetActive(true);
		}
		gameObject.SetActive(false);
	}
	
	void AnimateButton(GameObject btn,int Onoff)
	{
	if (Onoff == 1)
	{
		ZvukGame.SendMessage("PustiZvuk",1);
	btn.animation["DugmeScaleUp"].speed = 1.0F;

	btn.animation.Play("DugmeScaleUp");
	}
	else
	{
		btn.animation["DugmeScaleUp"].speed = -1.0F;
        btn.animation["DugmeScaleUp"].normalizedTime = 1.0F;
        btn.animation.Play("DugmeScaleUp");
	}
	}
	
	string RaycastFunct(Vector3 tach)
	{
	    RaycastHit hit;
	    Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
	    if (Physics.Raycast(ray, out hit, 30))
	    {
	        return hit.transform.name;
	    }
	return string.Empty;
	}
	/// <summary>
	/// Sends the login request, then yields a single frame.
	/// </summary>
	IEnumerator Facebook()
	{		
		KomunikacijaGame.SendMessage("UlogujSeNaFace");
		yield return null;
	}
}
