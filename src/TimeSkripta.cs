/*
 * Keeps a lives count capped at five that refills over time, stored in PlayerPrefs with a
 * timestamp split into six integer keys. Awake, and each pause callback after the first three
 * seconds, compare that timestamp with the clock. If it has passed with no lives left, lives are
 * granted at one per 20 minutes plus one. If it is still ahead, a per-second countdown ends in a
 * single life. Every change is shown on four TextMesh labels.
 */
using UnityEngine;
using System;
using System.Collections;



public class TimeSkripta : MonoBehaviour {


	public TextMesh KolikoOstalo;

	public TextMesh Srce1,Srce2,Srce3,Srce4;

	/// <summary>
	/// Seconds left in the countdown, decremented by SmanjiZaSekundu and shown as mm:ss.
	/// </summary>
	private float vreme;

	/// <summary>
	/// Stays false until CekajMalo finishes, so pause callbacks in the first three seconds are
	/// ignored.
	/// </summary>
	private bool SmeAppPause;



	//vreme za srca

	private int sekunda;
	private int minut;
	private int sat;
	private int dan;
	private int mesec;
	private int godina;
	
	private int sekunda2;
	private int minut2;
	private int sat2;
	private int dan2;
	private int mesec2;
	private int godina2;

	private int BrojZivota;

	private DateTime DatumVremePromenljiva;
	private DateTime VremeKadDaDoda;

	private TimeSpan razlika;

	void Awake (){


		SmeAppPause=false;


		// Stops any running countdown so the InvokeRepeating below does not run alongside an
		// earlier one.
		CancelInvoke("SmanjiZaSekundu");
		// Invoke timing follows scaled time, so a time scale of 1 keeps the countdown in real
		// seconds.
		Time.timeScale=1;
		DatumVremePromenljiva=DateTime.Now;
		// First run: stores the current time and a full five lives.
		if(!PlayerPrefs.HasKey("godina")){
			PlayerPrefs.SetInt("godina",DatumVremePromenljiva.Year);
			PlayerPrefs.SetInt("mesec",DatumVremePromenljiva.Month);
			PlayerPrefs.SetInt("dan",DatumVremePromenljiva.Day);
			PlayerPrefs.SetInt("sat",DatumVremePromenljiva.Hour);
			PlayerPrefs.SetInt("minut",DatumVremePromenljiva.Minute);
			PlayerPrefs.SetInt("sekunda",DatumVremePromenljiva.Second);
			PlayerPrefs.SetInt("BrojZivota",5);
		}

		BrojZivota=PlayerPrefs.GetInt("BrojZivota");

		godina=DatumVremePromenljiva.Year;
		mesec=DatumVremePromenljiva.Month;
		dan=DatumVremePromenljiva.Day;
		sat=DatumVremePromenljiva.Hour;
		minut=DatumVremePromenljiva.Minute;
		sekunda=DatumVremePromenljiva.Second;

		godina2=PlayerPrefs.GetInt("godina");
		mesec2=PlayerPrefs.GetInt("mesec");
		dan2=PlayerPrefs.GetInt("dan");
		sat2=PlayerPrefs.GetInt("sat");
		minut2=PlayerPrefs.GetInt("minut");
		sekunda2=PlayerPrefs.GetInt("sekunda");


		VremeKadDaDoda=new DateTime(godina2,mesec2,dan2,sat2,minut2,sekunda2);

		razlika=DatumVremePromenljiva-VremeKadDaDoda;

		if(razlika.TotalMinutes>0&&BrojZivota==0){
			SacuvajSledeceVreme();

			// The cast binds before the division, so whole minutes divide as integers: 45 minutes
			// gives 45/20+1 = 3 lives, capped at five in DodajZivot.
			int kolicina=(int)razlika.TotalMinutes/20+1;
			DodajZivot(kolicina);

		}else if(BrojZivota==0){
		

			// The stored time is still ahead, so the countdown is the remaining seconds plus one:
			// 90 seconds ahead gives 91, shown as 01:30 after the first tick.
			PocniDaBrojis((int)(-razlika.TotalSeconds+1));
		}



				StartCoroutine(CekajMalo());

	}

	IEnumerator CekajMalo(){

		yield return new WaitForSeconds(3);

		SmeAppPause=true;
	}
	void OnApplicationPause (){
		if(SmeAppPause){

		CancelInvoke("SmanjiZaSekundu");
		Time.timeScale=1;
		DatumVremePromenljiva=DateTime.Now;
		if(!PlayerPrefs.HasKey("godina")){
			PlayerPrefs.SetInt("godina",DatumVremePromenljiva.Year);
			PlayerPrefs.SetInt("mesec",DatumVremePromenljiva.Month);
			PlayerPrefs.SetInt("dan",DatumVremePromenljiva.Day);
			PlayerPrefs.SetInt("sat",DatumVremePromenljiva.Hour);
			PlayerPrefs.SetInt("minut",DatumVremePromenljiva.Minute);
			PlayerPrefs.SetInt("sekunda",DatumVremePromenljiva.Second);
			PlayerPrefs.SetInt("BrojZivota",5);
		}

		BrojZivota=PlayerPrefs.GetInt("BrojZivota");

		godina=DatumVremePromenljiva.Year;
		mesec=DatumVremePromenljiva.Month;
		dan=DatumVremePromenljiva.Day;
		sat=DatumVremePromenljiva.Hour;
		minut=DatumVremePromenljiva.Minute;
		sekunda=DatumVremePromenljiva.Second;

		godina2=PlayerPrefs.GetInt("godina");
		mesec2=PlayerPrefs.GetInt("mesec");
		dan2=PlayerPrefs.GetInt("dan");
		sat2=PlayerPrefs.GetInt("sat");
		minut2=PlayerPrefs.GetInt("minut");
		sekunda2=PlayerPrefs.GetInt("sekunda");


		VremeKadDaDoda=new DateTime(godina2,mesec2,dan2,sat2,minut2,sekunda2);

		razlika=DatumVremePromenljiva-VremeKadDaDoda;

		if(razlika.TotalMinutes>0&&BrojZivota==0){
			SacuvajSledeceVreme();

			int kolicina=(int)razlika.TotalMinutes/20+1;
			DodajZivot(kolicina);

		}else if(BrojZivota==0){
			
			PocniDaBrojis((int)(-razlika.TotalSeconds+1));
		}
		}
	}

	private void SacuvajSledeceVreme(){


		DateTime datumKadSeDodaje=DateTime.Now;
		// A time five years ahead makes later differences negative, so the granting branch does
		// not fire again until these keys change.
		DateTime sledeceVreme=datumKadSeDodaje.AddYears(5);

		PlayerPrefs.SetInt("godina",sledeceVreme.Year);
		PlayerPrefs.SetInt("mesec",sledeceVreme.Month);
		PlayerPrefs.SetInt("dan",sledeceVreme.Day);
		PlayerPrefs.SetInt("sat",sledeceVreme.Hour);
		PlayerPrefs.SetInt("minut",sledeceVreme.Minute);
		PlayerPrefs.SetInt("sekunda",sledeceVreme.Second);

	}

	private void DodajZivot(int kolicina){

		BrojZivota=PlayerPrefs.GetInt("BrojZivota");
		// Adds only when the count is below five, then clamps it; at five or more the stored count
		// is kept as it is.
		if(BrojZivota<5){
			BrojZivota=BrojZivota+kolicina;
		
			if(BrojZivota>5)
				BrojZivota=5;
			
		}
		PlayerPrefs.SetInt("BrojZivota",BrojZivota);


		Srce1.text=BrojZivota.ToString();
		Srce2.text=BrojZivota.ToString();
		Srce3.text=BrojZivota.ToString();
		Srce4.text=BrojZivota.ToString();
	}

	public void RefreshujZivote (){

		int BrZ=PlayerPrefs.GetInt("BrojZivota");

		Srce1.text=BrZ.ToString();
		Srce2.text=BrZ.ToString();
		Srce3.text=BrZ.ToString();
		Srce4.text=BrZ.ToString();
	}

	private void PocniDaBrojis(int sekunde){
		vreme=sekunde;
		InvokeRepeating("SmanjiZaSekundu",1f,1f);
	}

	private void SmanjiZaSekundu (){
		vreme--;
		// vreme only holds whole numbers, so it reaches exactly 0; that tick stops the repetition
		// and grants one life.
		if(vreme==0){
			CancelInvoke("SmanjiZaSekundu");
			DodajZivot(1);
		}
		KolikoOstalo.text=FormatSeconds(vreme);
	}

	
	
	private string FormatSeconds( float elapsed )
	{
		int l_seconds = (int)elapsed;
		int l_minutes = l_seconds / 60;
			l_seconds = l_seconds % 60;
			return String.Format("{0:00}:{1:00}", l_minutes, l_seconds);
	}


	// Update is called once per frame
	void Update () {
	
	}
}
