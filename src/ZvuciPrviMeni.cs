/*
 * Loads the global sound flag from the Sounds preference and plays an indexed AudioSource on
 * request, adding a haptic effect for index 1.
 */
using UnityEngine;

public class ZvuciPrviMeni : MonoBehaviour {

	public static bool Zvuci=true;

	public AudioSource[] ZvuciSvi;

	TouchSense touchsense;

	// Use this for initialization
	void Start () {

		touchsense=TouchSense.instance;
		if(PlayerPrefs.HasKey("Sounds")==true){
		
			if(PlayerPrefs.GetInt("Sounds")==1){
			
				Zvuci=true;
				}
			else{
			
				Zvuci=false;
			}
		}
		else{
			PlayerPrefs.SetInt("Sounds",1);
		}
	}

	void PustiZvuk(int red_broj){

		// Reads the preference rather than Zvuci; a missing Vibration key reads as 0, so no
		// vibration plays.
		if(PlayerPrefs.GetInt("Sounds")==1)
			ZvuciSvi[red_broj].Play();
		if(red_broj==1&&PomerajBrusa.vibracija&&PlayerPrefs.GetInt("Vibration")!=0)
			touchsense.playBuiltinEffect(10);
	}

}
