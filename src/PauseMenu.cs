/*
 * Runs the pause menu that is shown while the game is frozen. Each button acts on mouse release,
 * and only when the release lands on the same named object as the press. Resume, the "xDugme5"
 * button and Escape restore time and hide the menu. Main menu and restart each take one life from
 * "BrojZivota" before loading scene 2 with a different GlavnaPrviMeni.UcitajSta value.
 * AnimateButton and CekajAnimaciju briefly let time run so a button's scale animation can play
 * while the game stays paused.
 */
using UnityEngine;
using System.Collections;

public class PauseMenu : MonoBehaviour 
{
	private string rez;
	public GameObject SoundHolder;
	public GameObject Settings;
	public GameObject KomunikacijaGame;
	// Use this for initialization
	void Start () 
	{		


	}
	
	/// <summary>
	/// Runs each time the menu is activated, so the sound cue and the CancelRandom message happen
	/// on every open.
	/// </summary>
	void OnEnable()
	{
		SoundHolder.SendMessage("PustiZvuk",1);
		SoundHolder.SendMessage("CancelRandom");
		
	}
	void Update()
	{
		
		// Escape does nothing while the settings panel is open, so that panel's own handling is
		// not bypassed.
		if(Input.GetKeyUp(KeyCode.Escape) && !Settings.activeInHierarchy)
		{
			SoundHolder.SendMessage("StartRandom");
			Time.timeScale=1;
			gameObject.SetActive(false);
		}
		
		if(Input.GetMouseButtonDown(0))         //desi da se klikne na neko dugme i uvek jednom zove funkciju raycast i idi u nju unutra
		{
			rez=RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty)
			{
				AnimateButton(GameObject.Find(rez),1);
			}
		}
			else if(Input.GetMouseButtonUp(0))          //sa ovom logikom gore se zove samo jednom raycast, dok u translate verziji se zove ceo vreme
			{
				if(rez!=string.Empty)
				{
					AnimateButton(GameObject.Find(rez),2);
					string rez2=RaycastFunct(Input.mousePosition);
					// The name is compared again on release, so a press that is dragged off a
					// button and released elsewhere does nothing.
					if(rez==rez2)
					{
						if(rez2==("MainMenuDugme"))
						{
							int vr=PlayerPrefs.GetInt("BrojZivota");
							vr--;
							
							// Only the move from 1 life to 0 stores the refill time. For example,
							// 1 becomes 0 and saves the time, while 3 becomes 2 and saves nothing.
							if(vr==0)
							{
								SacuvajSledeceVreme();
								if(PlayerPrefs.GetString("notification")=="on")
								KomunikacijaGame.SendMessage("UpaliNotifikacije");

							}
							
							
							
							
							
							PlayerPrefs.SetInt("BrojZivota",vr);
							
							Time.timeScale=1;
							
							
							// UcitajSta tells the loaded scene 2 what to do: 2 here and 3 for
							// restart.
							GlavnaPrviMeni.UcitajSta=2;
							Application.LoadLevel(2);
						}
						else if(rez2==("ResumeDugme"))
						{
							SoundHolder.SendMessage("StartRandom");
							Time.timeScale=1;
							gameObject.SetActive(false);
						}
						
						
						else if(rez2==("xDugme5"))  //ovde ime xdugme stoji na crnom dugmetu kod vracanja iksom
						{
							SoundHolder.SendMessage("StartRandom");
							Time.timeScale=1;
							gameObject.SetActive(false);
						}
						else if(rez2==("SettingsDugme"))
						{
							Settings.SetActive(true);
						}
						else if(rez2==("RestartDugme"))
						{
							Time.timeScale=1;
							
							// Restart also costs a life; reaching 0 stores the refill time and, as the
							// main menu does, asks for the reminder.
							int bz=PlayerPrefs.GetInt("BrojZivota");
							bz--;
							if(bz==0)
							{
								SacuvajSledeceVreme();
								if(PlayerPrefs.GetString("notification")=="on")
								KomunikacijaGame.SendMessage("UpaliNotifikacije");
							}
							PlayerPrefs.SetInt("BrojZivota",bz);
                            GlavnaPrviMeni.UcitajSta = 3;
							Application.LoadLevel(2);
						}
						else if(rez2=="ZPodesavanjaDugme")
						{
							// Opens the camera's child at index 4 and hides this menu in its
							// place.
							Camera.main.transform.GetChild(4).gameObject.SetActive(true);
							gameObject.SetActive(false);
						}
					}
					
					
				}
			}
	}
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		if((btn.name!="Slider")&&(btn.name!="Zatamni"))
				{
					
					
					// With time scaled to 0.001, an animation speed of 1000 plays the clip at
					// about normal speed in real time. The rest of the game stays almost frozen.
					Time.timeScale=0.001f;
					if(Onoff==1)
					{
						SoundHolder.SendMessage("PustiZvuk",1);
						btn.animation["DugmeScaleUp"].speed=1000;
						btn.animation.Play("DugmeScaleUp");
					}else
					{
						btn.animation["DugmeScaleUp"].speed=-1000;
						
						btn.animation["DugmeScaleUp"].normalizedTime=1;
						btn.animation.Play("DugmeScaleUp");
						// The scale-up clip is played backward from its end, then the coroutine
						// freezes time again.
						StartCoroutine(CekajAnimaciju());
					}
				}
				
	}
	
	IEnumerator CekajAnimaciju()
	{
		// At timeScale 0.001 this scaled wait is about 0.34 s of real time, enough for the reverse
		// clip to finish before time is set to 0.
		yield return new WaitForSeconds(0.00034f);
		Time.timeScale=0;
		
	}
	
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		// Returns the name of the first collider within 30 units, or an empty string when nothing
		// is hit. The buttons are matched by that name.
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*(4.71f));
		
		if(Physics.Raycast(ray,out hit,30))
		{
			return(hit.transform.name);
		}
		return(string.Empty);
	}
	
	void SacuvajSledeceVreme()
		{
			System.DateTime danas = System.DateTime.Now;
		 
		    // The refill moment is 10 minutes from now. It is saved as six separate integer keys,
		    // from year down to second.
		    System.DateTime danas2 = danas.AddMinutes(10);
		    System.TimeSpan span = danas - danas2;
		    
		    PlayerPrefs.SetInt("godina",danas2.Year);
		    PlayerPrefs.SetInt("mesec",danas2.Month);
		    PlayerPrefs.SetInt("dan",danas2.Day);
		    PlayerPrefs.SetInt("sat",danas2.Hour);
		    PlayerPrefs.SetInt("minut",danas2.Minute);
		    PlayerPrefs.SetInt("sekunda",danas2.Second);
		}
}
