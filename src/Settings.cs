/*
 * The settings panel. OnEnable and Start load login labels, the language flag and the
 * notification, music, sound and vibration flags from PlayerPrefs. PromeniSettings then shows the
 * matching on/off button of each pair. Clicks toggle a setting, save it, and push it to
 * ZvuciPrviMeni.Zvuci, PomerajBrusa.vibracija, or the music source. The notification switch is a
 * slider: it flips on a quick tap, or can be dragged and then snaps to an end. Leaving stores the
 * notification choice and messages Komunikacija.
 */
using UnityEngine;
using System.Collections;

public class Settings : MonoBehaviour 
{
	public GameObject FacebookDugme;
	
	public TextMesh googleTekst,facebookTekst;
	public GameObject KomunikacijaGame,JezikEkran;
	/// <summary>
	/// The slider rests at local x -0.84 for on and 0.84 for off. Zeleno or Crveno shows the
	/// current state.
	/// </summary>
	public GameObject Crveno, Zeleno, Slider; //Dugme za nootification
	public  AudioSource Muzika;
	public AudioSource[] Zvuci;
	public GameObject MusicOnDugme,MusicOffDugme;
	public GameObject SoundOnDugme,SoundOffDugme;
	public GameObject VibrationOnDugme,VibrationOffDugme;
	
	string rez;
	
	/// <summary>
	/// True from a press on Slider until the next release.
	/// </summary>
	bool SliderKrenuo;
	bool Music = true;
	bool Sounds = true;
	bool Vibration= true;
	
	/// <summary>
	/// Drag anchors: the world x of the mouse and the slider's local x at press time.
	/// </summary>
	float PocetnaMisX;
	float PocetnaSlider;
	
	/// <summary>
	/// After release, one of these flags animates the slider to an end stop, and it clears once x
	/// reaches ±0.84.
	/// </summary>
	bool pushteno;
	bool Notification;
	bool GoogleLoged;
	/// <summary>
	/// A 1-based flag number. It keeps its previous value when the stored language is not in
	/// Jezici.
	/// </summary>
	int pom = 1;
	public GameObject ZvuciHolder;
	public bool prvaScena;
	
	public GameObject JeziciDugme;
	
	float vremezaklik;
	bool kliknuto;
	
	/// <summary>
	/// Must list languages in flag-number order, the same as the list in JeziciEkran.
	/// </summary>
	string[] Jezici = new string[] 
	{"engleski","francuski","ruski","nemacki","spanski","portugalski","arapski","kineski",
	"grcki","turski","italijanski","indonezanski","srpski","hrvatski","vijetnamski","malezijski"};
	
	/// <summary>
	/// Uses the same precedence as JeziciEkran: a player-set language over the system language. For
	/// example, "srpski" is index 12, giving pom 13 and texture "flags/13". The flag changes only
	/// in the scene "PrvaScena".
	/// </summary>
	void OnEnable()
	{
		if(PlayerPrefs.HasKey("GoogleLogovan"))
		{
			LogovaoSeNaGoogle();
			GoogleLoged = true;
		}else
		{
			IzlogovaoSeNaGoogle();	
		}
		if(PlayerPrefs.HasKey("FacebookLoged"))
		{
			LogovaoSeNaFacebook();
		}else
		{
			IzlogovaoSeNaFacebook();	
		}
		if(PlayerPrefs.HasKey("JezikIzSistemaJe") && !PlayerPrefs.HasKey("SetovanJezik"))
		{
			for(int i = 0; i<Jezici.Length ;i++)
			{
				if(Jezici[i] == PlayerPrefs.GetString("JezikIzSistemaJe"))
				{
					pom = i+1;
				}
			}
			if(Application.loadedLevelName == "PrvaScena")
				JeziciDugme.renderer.material.mainTexture = Resources.Load("flags/"+pom) as Texture;
		}else if(PlayerPrefs.HasKey("SetovanJezik"))
		{
			for(int i = 0; i<Jezici.Length ;i++)
			{
				if(Jezici[i] == PlayerPrefs.GetString("SetovanJezik"))
				{
					pom = i+1;
				}
			}
			if(Application.loadedLevelName == "PrvaScena")
				JeziciDugme.renderer.material.mainTexture = Resources.Load("flags/"+pom) as Texture;
		}
	}
	
	void Start () 
	{
		// Start runs after the first OnEnable, so the login labels are set twice on first show.
		// This call replaces KomunikacijaGame with the object named "Komunikacija".
		KomunikacijaGame = GameObject.Find("Komunikacija");	
		if(PlayerPrefs.HasKey("FacebookLoged"))
		{
			LogovaoSeNaFacebook();
		}else
		{
			IzlogovaoSeNaFacebook();	
		}
		if(PlayerPrefs.HasKey("GoogleLogovan"))
		{
			LogovaoSeNaGoogle();
			GoogleLoged = true;
		}else
		{
			IzlogovaoSeNaGoogle();	
		}
				
		// Notifications default to on when no key is stored; any stored string other than "on"
		// means off.
		if(PlayerPrefs.HasKey("notification"))
		{
			if(PlayerPrefs.GetString("notification") == "on")
			{
				Notification = true;
			}else{
				Notification = false;
			}
		}else
		{
			Notification = true;	
		}
		
		// Only the off state moves the slider and swaps indicators; the on state keeps the scene's
		// placement.
		if(!Notification)
		{
			Slider.transform.localPosition = new Vector3(0.840f,Slider.transform.localPosition.y,Slider.transform.localPosition.z);
			Zeleno.SetActive(false);
			Crveno.SetActive(true);
		}
		
		// Field initializers make these settings default to true. A stored 1 means on, and any
		// other int means off.
		if(PlayerPrefs.HasKey("Music"))
		{
			if(PlayerPrefs.GetInt("Music") == 1)
			{
				Music = true;
			}else{
				Music = false;
				
			}
		}
		if(PlayerPrefs.HasKey("Sounds"))
		{
			if(PlayerPrefs.GetInt("Sounds") == 1)
			{
				Sounds = true;
			}else{
				Sounds = false;
			}
		}
		if(PlayerPrefs.HasKey("Vibration"))
		{
			if(PlayerPrefs.GetInt("Vibration") == 1)
			{
				Vibration = true;
			}else{
				Vibration = false;			}
		}
		PromeniSettings();
		
		
	}
	
	/// <summary>
	/// Only syncs button visibility and the Zvuci volumes (1 or 0). It leaves Muzika and the static
	/// flags untouched.
	/// </summary>
	public void PromeniSettings()
	{
		if(Music)
		{
			MusicOnDugme.SetActive(true);
			MusicOffDugme.SetActive(false);
		}else
		{
			MusicOffDugme.SetActive(true);
			MusicOnDugme.SetActive(false);
		}
		if(Sounds)
		{
			SoundOnDugme.SetActive(true);
			SoundOffDugme.SetActive(false);
			for(int i = 0 ; i <Zvuci.Length ; i++ )
			{
				Zvuci[i].volume = 1f;
			}
		}else
		{
			SoundOffDugme.SetActive(true);
			SoundOnDugme.SetActive(false);
			for(int i = 0 ; i <Zvuci.Length ; i++ )
			{
				Zvuci[i].volume = 0f;
			}
		}
		if(Vibration)
		{
			VibrationOnDugme.SetActive(true);
			VibrationOffDugme.SetActive(false);
		}else
		{
			VibrationOffDugme.SetActive(true);
			VibrationOnDugme.SetActive(false);
			
		}
	}
	
	void Update () 
	{
		//Ukoliko se pusti ESC, vracamo se na prvi ekran
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// The choice is written but PlayerPrefs.Save is not called here. StartCoroutine runs
			// Notifikacije up to its first yield immediately, so the message is sent before
			// deactivation stops the coroutine.
			if(Notification)
			{
				PlayerPrefs.SetString("notification","on");
			}else{
				PlayerPrefs.SetString("notification","off");
			}
			StartCoroutine(Notifikacije());			
			this.gameObject.SetActive(false);	
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty && rez !="Slider")
				AnimateButton(GameObject.Find(rez),1);
			// A press on Slider records anchors and the press time instead of animating a button.
			if(rez == "Slider")
			{
				PocetnaSlider = Slider.transform.localPosition.x;
				PocetnaMisX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
				SliderKrenuo = true;
				vremezaklik = Time.realtimeSinceStartup;			}
		}
		else if(Input.GetMouseButton(0))
		{
			if(SliderKrenuo)
			{
				// The new x equals the start x plus the mouse's world-x movement. For example,
				// from 0.84 with the mouse 1.0 to the left, this gives -0.16. The result is
				// clamped to ±0.84 and approached by at most 0.2 per frame.
				float pomZaSliderX =PocetnaSlider-(PocetnaMisX-Camera.main.ScreenToWorldPoint(Input.mousePosition).x);
				Slider.transform.localPosition = Vector3.MoveTowards(Slider.transform.localPosition,new Vector3(Mathf.Clamp(pomZaSliderX, -0.84f, 0.84f),Slider.transform.localPosition.y,Slider.transform.localPosition.z),0.2f);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty && rez!="Slider")
			{
				AnimateButton(GameObject.Find(rez),2);
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					if(rez1 == "BackDugme")
					{
						if(Notification)
						{
							PlayerPrefs.SetString("notification","on");
						}else{
							PlayerPrefs.SetString("notification","off");
						}
						StartCoroutine(Notifikacije());
						this.gameObject.SetActive(false);	
					}else if(rez1 == "FacebookSet")
					{
						StartCoroutine(Facebook());
					}else if(rez1 == "Google+Set")
					{
						StartCoroutine(GooglePlus());
					}else if(rez1 == "Language")
					{
						JezikEkran.SetActive(true);
					}else if(rez1 == "Music")
					{
						if(Music)
						{
							// On the first scene, music volume is set directly to 0 or 0.5;
							// elsewhere ZvuciHolder is told to switch the background music.
							if(prvaScena)
							{
								Muzika.volume = 0f;
							}else
							{
								ZvuciHolder.SendMessage("IskljuciPozadinsku");
							}
							Music = false;
							PlayerPrefs.SetInt("Music",0);
							PlayerPrefs.Save();
						}else
						{
							if(prvaScena)
							{
								Muzika.volume = 0.5f;
							}else
							{
								ZvuciHolder.SendMessage("UkljuciPozadinsku");
							}
							Music = true;
							PlayerPrefs.SetInt("Music",1);
							PlayerPrefs.Save();
						}
						PromeniSettings();
					}else if(rez1 == "Sounds")
					{
						if(Sounds)
						{
							
							Sounds = false;
							// A static flag read outside this panel; it is set alongside the saved
							// preference.
							ZvuciPrviMeni.Zvuci = false;
							PlayerPrefs.SetInt("Sounds",0);
							PlayerPrefs.Save();
						}else
						{
							Sounds = true;
							ZvuciPrviMeni.Zvuci = true;
							PlayerPrefs.SetInt("Sounds",1);
							PlayerPrefs.Save();
						}
						PromeniSettings();
					}else if(rez1 == "Vibration")
					{
						if(Vibration)
						{
							PomerajBrusa.vibracija = false;
							Vibration= false;
							PlayerPrefs.SetInt("Vibration",0);
							PlayerPrefs.Save();
						}else
						{
							PomerajBrusa.vibracija = true;							
							Vibration = true;
							PlayerPrefs.SetInt("Vibration",1);
							PlayerPrefs.Save();
						}
						PromeniSettings();
						
					}
				}
			}
			// This runs on every release, button taps included. A slider press released within 0.2
			// s counts as a tap and flips Notification. Otherwise Notification is re-derived from
			// the slider's side, which also happens after ordinary button clicks.
			if(Time.realtimeSinceStartup - vremezaklik<0.2f && SliderKrenuo)
			{
				if(Notification)
				{
					Zeleno.SetActive(false);
					Crveno.SetActive(true);
					Notification = false;
				}else
				{
					Zeleno.SetActive(true);
					Crveno.SetActive(false);
					Notification = true;			
				}
				SliderKrenuo = false;
				kliknuto = true;
				pushteno = false;
			}
			else
			{
				pushteno = true;
				kliknuto = false;
				SliderKrenuo =false;
				// An x of exactly 0 counts as off.
				if(Slider.transform.localPosition.x<0)
				{
					Zeleno.SetActive(true);
					Crveno.SetActive(false);
					Notification = true;
				}else
				{
					Zeleno.SetActive(false);
					Crveno.SetActive(true);
					Notification = false;
				}
			}
		}
		if(kliknuto)
		{
			if(Notification)
			{
				Slider.transform.localPosition = Vector3.MoveTowards(Slider.transform.localPosition,new Vector3(-0.840f,Slider.transform.localPosition.y,Slider.transform.localPosition.z),0.2f);
			}else
			{
				Slider.transform.localPosition = Vector3.MoveTowards(Slider.transform.localPosition,new Vector3(0.840f,Slider.transform.localPosition.y,Slider.transform.localPosition.z),0.2f);
			}
			// Exact equality works because MoveTowards returns the target itself once it is within
			// one step, and the clamp bounds are the same ±0.84.
			if(Mathf.Abs(Slider.transform.localPosition.x) == 0.84f)
			{
				kliknuto  =false;
			}
		}
		if(pushteno)
		{
			if(Slider.transform.localPosition.x < 0)
			{
				Slider.transform.localPosition = Vector3.MoveTowards(Slider.transform.localPosition,new Vector3(-0.840f,Slider.transform.localPosition.y,Slider.transform.localPosition.z),0.2f);
			}else
			{
				Slider.transform.localPosition = Vector3.MoveTowards(Slider.transform.localPosition,new Vector3(0.840f,Slider.transform.localPosition.y,Slider.transform.localPosition.z),0.2f);
			}
			if(Mathf.Abs(Slider.transform.localPosition.x) == 0.84f)
			{
				pushteno = false;
			}
		}
	}
	
	void AnimateButton(GameObject btn,int Onoff)
	{
		if(Onoff == 1)
		{
		}
		else{
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward *4.71f);
		
		// Casts up to 30 units from the main camera; it returns the hit name or an empty string.
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// The label text comes from PlayerPrefs, so it is only as current as the strings stored there.
	/// </summary>
	public void LogovaoSeNaGoogle()
	{
		googleTekst.text = PlayerPrefs.GetString("GoogleTekstSignOut");
	}
	
	public void LogovaoSeNaFacebook()
	{
		facebookTekst.text = PlayerPrefs.GetString("FacebookTekstSignOut");
	}
	
	
	public void IzlogovaoSeNaGoogle()
	{
		googleTekst.text = PlayerPrefs.GetString("GoogleTekstSignIn");
	}
	
	public void IzlogovaoSeNaFacebook()
	{
		facebookTekst.text = PlayerPrefs.GetString("FacebookTekstSignIn");
	}
	
	/// <summary>
	/// Each of these coroutines sends its message at once and then yields a single frame.
	/// </summary>
	IEnumerator Facebook()
	{
		KomunikacijaGame.SendMessage("UlogujSeNaFace");
		yield return null;
	}
	
	IEnumerator Notifikacije()
	{
		KomunikacijaGame.SendMessage("UkljuciNotifikacije");
		yield return null;
	}
	
	IEnumerator GooglePlus()
	{
		KomunikacijaGame.SendMessage("UlogujSeNaGoogle");
		yield return null;
	}
}
