/*
 * A language picker panel. On Awake it labels the current language from PlayerPrefs. A click on an
 * object whose name contains "Zastavica" picks a language by that name's numeric suffix. It then
 * swaps the flag texture, saves the choice, asks "XMLParser" to relocalize, and closes itself
 * while re-showing XDugme. "BackDugmeJezici" closes it without any change.
 */
using UnityEngine;
using System;

public class JeziciEkran : MonoBehaviour 
{
	public GameObject ZvukGame;
	public GameObject JeziciDugme;
	public GameObject XDugme;
	string rez;
	public TextMesh IzabranJezik;
	
	/// <summary>
	/// The order is the flag numbering: flag N maps to Jezici[N-1]. Settings keeps an identical
	/// list for the reverse lookup.
	/// </summary>
	string[] Jezici = new string[] 
	{"engleski","francuski","ruski","nemacki","spanski","portugalski","arapski","kineski",
	"grcki","turski","italijanski","indonezanski","srpski","hrvatski","vijetnamski","malezijski"};
	
	void Awake()
	{
		// A language the player picked ("SetovanJezik") takes precedence over the system one. If
		// neither key exists, the label keeps its scene text.
		if(PlayerPrefs.HasKey("JezikIzSistemaJe") && !PlayerPrefs.HasKey("SetovanJezik"))
		{
			IzabranJezik.text = "jezik sistema jeee: " + PlayerPrefs.GetString("JezikIzSistemaJe");
		}else if(PlayerPrefs.HasKey("SetovanJezik"))
		{
			IzabranJezik.text ="iiiizabran jeeeeee: "+ PlayerPrefs.GetString("SetovanJezik");
		}
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)
				AnimateButton(GameObject.Find(rez),1);
		}
		if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),2);
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					if(rez1.Contains("Zastavica"))
					{
						// Substring(9) strips the nine-character "Zastavica" prefix. For example,
						// "Zastavica13" gives "13", which loads texture "flags/13" and selects
						// Jezici[12], "srpski". A non-numeric suffix makes Convert.ToInt32 throw.
						string pom = rez1.Substring(9);
						JeziciDugme.renderer.material.mainTexture = Resources.Load("flags/"+pom) as Texture;
						IzabranJezik.text = "iiiizabran jeeeeee: "+Jezici[Convert.ToInt32(pom)-1];
						PlayerPrefs.SetString("SetovanJezik",Jezici[Convert.ToInt32(pom)-1]);
						GameObject.Find("XMLParser").SendMessage("Lokalizuj");
						// Restores the tapped object's scale to 1 before the panel is hidden.
						GameObject.Find(rez1).transform.localScale = new Vector3(1f,1f,1f);
						XDugme.SetActive(true);
						this.gameObject.SetActive(false);	
					}
					else if(rez1  == "BackDugmeJezici")
					{
						GameObject.Find(rez1).transform.localScale = new Vector3(1f,1f,1f);
						XDugme.SetActive(true);
						this.gameObject.SetActive(false);
					}
				}
			}
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward *4.71f);
		
		// Unlike the other panels, this one casts rays up to 70 units.
		if (Physics.Raycast (ray, out hit,70)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Only the press plays a sound here; a release has no visual effect.
	/// </summary>
	void AnimateButton(GameObject btn,int Onoff)
	{
		if(Onoff == 1)
		{
			ZvukGame.SendMessage("PustiZvuk",1);
		}
		else{}
	}
}
