using UnityEngine;

public class ZaPozadinskuMuzikuPrvaScena : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Volume is read once on Awake; a later change to the Music setting is not applied until
		// this object loads again.
		AudioSource aud = gameObject.GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Music") == 0) {
			aud.volume = 0;	
		}else{
			aud.volume = 1;	
		}
		aud.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
