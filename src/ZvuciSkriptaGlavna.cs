using UnityEngine;

/// <summary>
/// Sounds and music of the gameplay scene. "Sounds" gates every effect, "Music" the background
/// music and the menu music played on a win or a fail.
/// </summary>
public class ZvuciSkriptaGlavna : MonoBehaviour {

	// 1 click, 2 win, 3 fail; index 0 is not used, as in ZvuciPrviMeni.
	public AudioSource[] ZvuciSvi;
	public AudioSource ZvukPovredjen;
	public AudioSource ZvukUmro;
	public AudioSource ZvukPrvoUbistvo;
	// Combo sounds for 5, 10, 15, 20, 25 and 30 kills in a row.
	public AudioSource[] ZvuciKombo;
	public AudioSource ZvukOziveo;
	// One of these plays now and then in the background while the level runs.
	public AudioSource[] ZvuciRandom;
	public float VremeIzmedjuRandom = 8f;
	public AudioSource PozadinskaMuzika;
	public AudioSource MuzikaIzMenija;

	bool muzikaIzMenija;

	// Use this for initialization
	void Start () {

		// A missing "Sounds" key is saved as on, as in the menu scene.
		if(PlayerPrefs.HasKey("Sounds")==false){
			PlayerPrefs.SetInt("Sounds",1);
		}

		// A missing "Music" key counts as on, as in ZaPozadinskuMuzikuPrvaScena.
		if(PozadinskaMuzika!=null){
			if(PlayerPrefs.GetInt("Music")==0){
				PozadinskaMuzika.volume=0;
			}
			else{
				PozadinskaMuzika.volume=1;
			}
			PozadinskaMuzika.Play();
		}

		StartRandom();
	}

	// Reads the saved setting each time, so a change in Settings applies at once.
	void Pusti(AudioSource zvuk){

		if(zvuk!=null&&PlayerPrefs.GetInt("Sounds")==1)
			zvuk.Play();
	}

	public void PustiZvuk(int red_broj){

		Pusti(ZvuciSvi[red_broj]);
		// Vibration only for sound 1, as in ZvuciPrviMeni; the pause menu may ask before Start has
		// run, so the instance is taken here.
		if(red_broj==1&&PomerajBrusa.vibracija&&PlayerPrefs.GetInt("Vibration")!=0)
			TouchSense.instance.playBuiltinEffect(10);
	}

	public void KadGaPovredeFja(){

		Pusti(ZvukPovredjen);
	}

	public void Umreo(){

		CancelRandom();
		Pusti(ZvukUmro);
	}

	public void UbioPrvog(){

		Pusti(ZvukPrvoUbistvo);
	}

	// i is 0 for 5 kills in a row up to 5 for 30.
	public void UbioX(int i){

		if(i>=0&&i<ZvuciKombo.Length)
			Pusti(ZvuciKombo[i]);
	}

	public void Oziveo(){

		Pusti(ZvukOziveo);
	}

	public void CancelRandom(){

		CancelInvoke("PustiRandom");
	}

	// Cancels first, so calling it twice still leaves one repeating sound.
	public void StartRandom(){

		CancelInvoke("PustiRandom");
		InvokeRepeating("PustiRandom",VremeIzmedjuRandom,VremeIzmedjuRandom);
	}

	void PustiRandom(){

		if(ZvuciRandom.Length>0)
			Pusti(ZvuciRandom[Random.Range(0,ZvuciRandom.Length)]);
	}

	// On a win or a fail the game music goes quiet and the menu music starts.
	public void UkljuciPozadinskuIzMenija(){

		muzikaIzMenija=true;
		if(PozadinskaMuzika!=null)
			PozadinskaMuzika.volume=0;
		if(MuzikaIzMenija!=null){
			if(PlayerPrefs.GetInt("Music")==0){
				MuzikaIzMenija.volume=0;
			}
			else{
				MuzikaIzMenija.volume=1;
			}
			MuzikaIzMenija.Play();
		}
	}

	// From Settings: the music that is on now is silenced or brought back.
	public void IskljuciPozadinsku(){

		if(PozadinskaMuzika!=null)
			PozadinskaMuzika.volume=0;
		if(MuzikaIzMenija!=null)
			MuzikaIzMenija.volume=0;
	}

	public void UkljuciPozadinsku(){

		if(muzikaIzMenija){
			if(MuzikaIzMenija!=null)
				MuzikaIzMenija.volume=1;
		}
		else{
			if(PozadinskaMuzika!=null)
				PozadinskaMuzika.volume=1;
		}
	}

}
