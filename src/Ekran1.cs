/*
 * Drives a menu screen by raycasting from the pointer into the scene and treating the name of the
 * hit object as a button id. A press plays a scale-up animation and a sound on that object. A
 * release over the same object reverses the animation and dispatches by name: it switches screens,
 * opens or closes dialog objects, or sends messages to the object found as "Komunikacija". Login
 * flags for the two social buttons are restored from whether PlayerPrefs keys exist, and each
 * login change re-lays out the buttons through SrediInterfejs.
 */
using UnityEngine;
using System.Collections;

public class Ekran1 : MonoBehaviour {
	
	public GameObject PlayDugme;
	public GameObject ZvukGame;
	public GameObject KomunikacijaGame;
	public GameObject SettingsEkran;
	public GameObject DrugiEkran;
	public GameObject LeaderBoardEkran;
	public GameObject FacebookDugme;
	public GameObject GoogleDugme;
	public GameObject DugmiciTriKomada;
	public GameObject CreditsEkran;
	/// <summary>
	/// Set only by the four login and logout handlers, and read by SrediInterfejs to pick a layout
	/// and by the Leaderboard branch to choose between the online call and the local screen.
	/// </summary>
	bool LogovanNaFace;
	bool LogovanNaGoogle;
	/// <summary>
	/// Name of the object hit at mouse-down, or empty. The release compares it with the object
	/// under the pointer, so a click counts only when press and release land on the same object.
	/// </summary>
	string rez;
	
	int BrojZivota;
	public TextMesh ZivotiSrce;
	public GameObject EkranGledajVideoDaDobijesZivot;
	public GameObject EkranNemaVideoOglasa;
	public GameObject EkranNijeOnline;
	public float speed=10.0f;
	
	
	// Use this for initialization
	void Start () {
		
		// A missing key means a first run, so the count starts at 5 and is stored. The other
		// screens read this key with GetInt and would get 0 without it.
		if(PlayerPrefs.HasKey("BrojZivota"))
		{
			BrojZivota=PlayerPrefs.GetInt("BrojZivota");
		}
		else
		{
			BrojZivota=5;
			PlayerPrefs.SetInt("BrojZivota", 5);
		}
		
		ZivotiSrce.text=BrojZivota.ToString();
		
		// Overwrites any inspector value, so every later SendMessage goes to whatever object this
		// lookup finds.
		KomunikacijaGame=GameObject.Find("Komunikacija"); 
		
		// Only whether the key exists matters here, not the value stored under it.
		if(PlayerPrefs.HasKey("FacebookLoged"))
			LogovaoSeNaFacebook();
		else
			IzlogovaoSeNaFacebook();
		
		if(PlayerPrefs.HasKey("GoogleLogovan"))
			LogovaoSeNaGoogle();
		else
			IzlogovaoSeNaGoogle();
		
	}
	
	void OnEnable()
	{
		
		// OnEnable runs on every activation, so the Google state is refreshed each time this
		// screen is shown. The Facebook state is read only in Start.
		if(PlayerPrefs.HasKey("GoogleLogovan"))
			LogovaoSeNaGoogle();
		else
			IzlogovaoSeNaGoogle();
		
		// The scale clip sits on a higher layer than the looping pulse, so a press on Play
		// overrides the pulse without stopping it.
		PlayDugme.animation["playpulse"].layer=1;
		
		PlayDugme.animation["DugmeScaleUp"].layer=3;
		
		PlayDugme.animation.Play("playpulse");
		
	}
	
	/// <summary>
	/// Picks positions for the four login combinations by leaving out the slot of any hidden button
	/// and shifting the three-button group. With Facebook only, Google goes to x -6.6 and the group
	/// to x 5. With neither login, both social buttons stay visible and the group sits at x 7.25.
	/// </summary>
	public void SrediInterfejs()
	{
		if(LogovanNaFace && LogovanNaGoogle)
		{
			DugmiciTriKomada.transform.localPosition=new Vector3(0,0,0);
		}
		else if(LogovanNaFace)
		{
			GoogleDugme.transform.localPosition=new Vector3(-6.6f,-7.8f,0);
			DugmiciTriKomada.transform.localPosition=new Vector3(5,0,0);
		}
		else if(LogovanNaGoogle)
		{
			FacebookDugme.transform.localPosition=new Vector3(-6.6f,-7.8f,0);
			DugmiciTriKomada.transform.localPosition=new Vector3(5,0,0);
		}
		else
		{
			GoogleDugme.transform.localPosition=new Vector3(-2.5f,-7.8f,0);
			FacebookDugme.transform.localPosition=new Vector3(-9.6f,-7.8f,0);
			DugmiciTriKomada.transform.localPosition=new Vector3(7.25f,0,0);
		}
	}
	
	/// <summary>
	/// Each of the four handlers sets the button's visibility together with its flag and then
	/// re-runs the layout, which keeps the flag and the screen in step.
	/// </summary>
	public void LogovaoSeNaGoogle()
	{
		GoogleDugme.SetActive(false);
		LogovanNaGoogle=true;
		SrediInterfejs();
	}
	
	public void LogovaoSeNaFacebook()
	{
		
		FacebookDugme.SetActive(false);
		LogovanNaFace=true;
		SrediInterfejs();
		
	}
	
	public void IzlogovaoSeNaGoogle()
	{
		GoogleDugme.SetActive(true);
		LogovanNaGoogle=false;
		SrediInterfejs();
	}
	
	public void IzlogovaoSeNaFacebook()
	{
		FacebookDugme.SetActive(true);
		LogovanNaFace=false;
		SrediInterfejs();
	}
	
	void Update () {
		
		// Escape quits only while no settings or dialog screen is open, so Escape over a dialog
		// does nothing here.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!SettingsEkran.activeInHierarchy && !EkranGledajVideoDaDobijesZivot.activeInHierarchy && !EkranNemaVideoOglasa.activeInHierarchy && !EkranNijeOnline.activeInHierarchy)
			{
				Application.Quit();
			}
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty)
			{
				GameObject btndown=GameObject.Find(rez);
				
				AnimateButton(btndown,1);
				
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			
			if(rez!=string.Empty)
			{
				GameObject btnup=GameObject.Find(rez);
				
				AnimateButton(btnup,2);
				
				// Raycasts again at release. Sliding off the button still reverses its animation,
				// but no action runs.
				string pomstrup=RaycastFunct(Input.mousePosition);
				if(rez==pomstrup)
				{
					if(pomstrup=="Play")
					{
						DrugiEkran.SetActive(true);
						this.gameObject.SetActive(false);
					}
					
					if(pomstrup=="Settings")
					{
						SettingsEkran.SetActive(true);
					}
					
					if(pomstrup=="MoreGames")
					{	
						StartCoroutine(MoreApps());
						
					}
					
					if(pomstrup=="Leaderboard")
					{
						// Without a Google login, the local leaderboard screen opens instead. The
						// button's scale is reset first so it is not left enlarged while this
						// screen is hidden.
						if(LogovanNaGoogle)
						{
							StartCoroutine(Leaderboard());
						}
						else
						{
							GameObject.Find("Leaderboard").transform.localScale=new Vector3(1,1,1);
							LeaderBoardEkran.SetActive(true);
							this.gameObject.SetActive(false);
						}
					}
					
					if(pomstrup=="Google+")
					{
						// Hides the Google+ object right away, before the login request is sent.
						GameObject.Find("Google+").SetActive(false);
						StartCoroutine(GooglePlus());
					}
					
					if(pomstrup=="Facebook")
					{
						StartCoroutine(Facebook());
					}				
					
					if(pomstrup=="Srce")
					{
						// Asks the communication object for a connectivity check and shows the
						// watch-video dialog. Its OK and picture buttons below send GetMore with
						// argument 1.
						KomunikacijaGame.SendMessage("ProveriOnline");
						
						EkranGledajVideoDaDobijesZivot.SetActive(true);
					}
					
					if(pomstrup=="Credits")
					{
						GameObject.Find("Credits").transform.localScale=new Vector3(1,1,1);
						CreditsEkran.SetActive(true);
						this.gameObject.SetActive(false);
					}
					
					
					if(pomstrup=="OKEkranGledajVideoDaDobijesZivot")
					{
						KomunikacijaGame.SendMessage("GetMore",1);
						EkranGledajVideoDaDobijesZivot.SetActive(false);
					}
					
					if(pomstrup=="SlicicaSrculencaDugme")
					{
						KomunikacijaGame.SendMessage("GetMore",1);
						EkranGledajVideoDaDobijesZivot.SetActive(false);
					}
					
					if(pomstrup=="UgasiDijalogEkranGledajVideoDaDobijesZivot")
					{
						EkranGledajVideoDaDobijesZivot.SetActive(false);
					}
					
					if(pomstrup=="OKEkranNemaVideoOglasa")
					{
						EkranNemaVideoOglasa.SetActive(false);
					}
					
					if(pomstrup=="UgasiDijalogEkranNemaVideoOglasa")
					{
						EkranNemaVideoOglasa.SetActive(false);
					}
					
					if(pomstrup=="OKEkranNijeOnline")
					{
						EkranNijeOnline.SetActive(false);
					}
					
					if(pomstrup=="UgasiDijalogEkranNijeOnline")
					{
						EkranNijeOnline.SetActive(false);
					}					
				}		
			}		
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		// Moves the screen point 4.71 along z before building the ray. Returns the name of the
		// nearest hit within 70 units, or an empty string when nothing is hit.
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 70)) 
		{
			return hit.transform.name;
		} 
		return string.Empty;
	}
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		// These named objects can be hit by the ray but get no sound or animation.
		if(btn.name!="Zatamni" && btn.name!="Slider" && btn.name!="Pozadina" && btn.name!="KolajderzaIza")
		{
			if(Onoff==1)
			{
				ZvukGame.SendMessage("PustiZvuk",1);
				
				btn.animation["DugmeScaleUp"].speed=1;
				
				btn.animation.Play("DugmeScaleUp");
			}
			else
			{
				// A release plays the same clip backwards from its end, which shrinks the button
				// back to its starting scale.
				btn.animation["DugmeScaleUp"].speed=-1;
				
				btn.animation["DugmeScaleUp"].normalizedTime=1;
				
				btn.animation.Play("DugmeScaleUp");
			}
		}
	}
	
	
	/// <summary>
	/// Each of these coroutines only forwards one message to the communication object and then ends
	/// on the next frame.
	/// </summary>
	IEnumerator MoreApps()
	{
		KomunikacijaGame.SendMessage("MoreApps");
		yield return null;
	}
	
	IEnumerator Facebook()
	{
		KomunikacijaGame.SendMessage("UlogujSeNaFace");
		yield return null;
	}
	
	IEnumerator GooglePlus()
	{
		KomunikacijaGame.SendMessage("UlogujSeNaGoogle");
		yield return null;
	}
	
	IEnumerator Leaderboard()
	{
		KomunikacijaGame.SendMessage("LeaderBoard");
		yield return null;
	}
	
	
}
