/*
 * Runs the pre-level screen: it shows the life count and three booster counts from PlayerPrefs,
 * can open a reward screen when the stored date is older than today, and turns taps into actions.
 * OnEnable checks the stored reward date. Start loads the level number and the counts. Update
 * pairs each mouse press with its release and acts only when both raycasts return the same object
 * name. Booster and life requests go to KomunikacijaGame by SendMessage, and the booster picture
 * that PodigniDijalogZaBooster left active decides which purchase the shared OK button sends.
 * PlayFinal saves the counts, then either loads the preloader scene or opens NoMoreEkran when no
 * lives remain.
 */
using UnityEngine;
using System.Collections;

public class Ekran4 : MonoBehaviour {
	//Dugmici u meniju
	public GameObject PlayDugme;	//play u sredini

	//Animacije
	public GameObject Vrata;
	
	//Scene i Objektov
	public GameObject KomunikacijaGame;
	public GameObject ZvukGame;
	
	//Promenljive
	private int BrojBustera1;
	private int BrojBustera2;
	private int BrojBustera3;
	
	//Textovi i Slice
	public TextMesh TextBooster1;
	public TextMesh TextBooster2;
	public TextMesh TextBooster3;
	
	//Ekrani i Dijalozi
	public GameObject TreciEkran;		//sta rangiran i gde ide
	
	public GameObject NoMoreEkran;
	
	public GameObject NagradniEkranZaBoostere;
	/// <summary>
	/// Where this screen stood before OnEnable moved it out of view for the reward screen;
	/// IzNagradnogEkrana moves it back here.
	/// </summary>
	private Vector3 pozicija;
	
	/// <summary>
	/// Name of the object under the last press, or empty; it is compared with the name under the
	/// release.
	/// </summary>
	private string rez;
	
	//Promenljive
	private int BrojZivota;
	
	//Textovi
	public TextMesh ZivotiSrce;
	public TextMesh NivoTekst;
	private System.DateTime DatumPromenljiva;
	
	public GameObject EkranPredReklame;
	public GameObject EkranGledajVideoDaDobijesZivot;
	
	public GameObject EkranNemaVideoOglasa;
	public GameObject EkranNijeOnline;
	
	public GameObject SlicicaBoosterHealth;
	public GameObject SlicicaBoosterStit;
	public GameObject SlicicaBoosterMacevi;
	
	void OnEnable () {
		DatumPromenljiva=System.DateTime.Now;
		
		// First run: the reward key is missing, so each booster starts at 4, the labels are filled
		// and today's date is stored, with no reward screen shown.
		if (!PlayerPrefs.HasKey("nagradnibooster"))
		{
			PlayerPrefs.SetInt("nagradnibooster",1);
			PlayerPrefs.SetInt("booster1",4);
			PlayerPrefs.SetInt("booster2",4);
			PlayerPrefs.SetInt("booster3",4);
			
			BrojZivota=PlayerPrefs.GetInt("BrojZivota");
			ZivotiSrce.text=BrojZivota.ToString();
			
			BrojBustera1=PlayerPrefs.GetInt("booster1");
			BrojBustera2=PlayerPrefs.GetInt("booster2");
			BrojBustera3=PlayerPrefs.GetInt("booster3");
			
			TextBooster1.text=BrojBustera1.ToString();
			TextBooster2.text=BrojBustera2.ToString();
			TextBooster3.text=BrojBustera3.ToString();
			
			ZapamtiVreme();
		}
		else
		{
			// Compares the year, then the month, then the day against the stored values, and the
			// first stored part that is lower triggers the reward. With year and month unchanged,
			// a stored day of 10 and a current day of 11 stores the new date and opens the reward
			// screen.
			if (PlayerPrefs.GetInt("godinabooster")<DatumPromenljiva.Year)
			{
				ZapamtiVreme();
				
				NagradniEkranZaBoostere.SetActive(true);
	    		// The position is saved before the screen is moved to (200,200,200), so
	    		// IzNagradnogEkrana can restore it.
	    		pozicija=gameObject.transform.position;					
				gameObject.transform.position=new Vector3(200f,200f,200f);
			}
			else
			{
				if (PlayerPrefs.GetInt("mesecbooster")<DatumPromenljiva.Month)
				{
					ZapamtiVreme();
				
					NagradniEkranZaBoostere.SetActive(true);
		    		pozicija=gameObject.transform.position;					
					gameObject.transform.position=new Vector3(200f,200f,200f);
				}
				else
				{
					if (PlayerPrefs.GetInt("danbooster")<DatumPromenljiva.Day)
					{
						ZapamtiVreme();
						
						NagradniEkranZaBoostere.SetActive(true);
			    		pozicija=gameObject.transform.position;					
						gameObject.transform.position=new Vector3(200f,200f,200f);
					}
				}	
			}
			
		}
		
		
		// The pulse and the press scale-up sit on separate layers, so playing one does not stop
		// the other, and layer 3 takes precedence while a button is held.
		PlayDugme.animation["playpulse"].layer=1;
		PlayDugme.animation["DugmeScaleUp"].layer=3;
		
		PlayDugme.animation.Play("playpulse");
	}
	void ZapamtiVreme()
	{
		PlayerPrefs.SetInt("danbooster",DatumPromenljiva.Day);
		PlayerPrefs.SetInt("mesecbooster",DatumPromenljiva.Month);
		PlayerPrefs.SetInt("godinabooster",DatumPromenljiva.Year);
	}
	
	public void IzNagradnogEkrana()
	{
		gameObject.transform.position=pozicija;
	}
	
	
	void Start () {
		int brojnivoa=PlayerPrefs.GetInt("nivo");
		NivoTekst.text=NivoTekst.text+" "+brojnivoa.ToString();
		
		// When the static Ekran2.sveotkljucano flag is set, every booster count is overwritten
		// with 3 before the counts are read below.
		if (Ekran2.sveotkljucano)
		{
			PlayerPrefs.SetInt("booster1",3);
			PlayerPrefs.SetInt("booster2",3);
			PlayerPrefs.SetInt("booster3",3);
		}
		
		BrojZivota=PlayerPrefs.GetInt("BrojZivota");
		ZivotiSrce.text=BrojZivota.ToString();
		
		BrojBustera1=PlayerPrefs.GetInt("booster1");
		BrojBustera2=PlayerPrefs.GetInt("booster2");
		BrojBustera3=PlayerPrefs.GetInt("booster3");
		
		TextBooster1.text=BrojBustera1.ToString();
		TextBooster2.text=BrojBustera2.ToString();
		TextBooster3.text=BrojBustera3.ToString();
	}
	
	void RefreshujBoostere()
	{
		BrojBustera1=PlayerPrefs.GetInt("booster1");
		BrojBustera2=PlayerPrefs.GetInt("booster2");
		BrojBustera3=PlayerPrefs.GetInt("booster3");
		
		TextBooster1.text=BrojBustera1.ToString();
		TextBooster2.text=BrojBustera2.ToString();
		TextBooster3.text=BrojBustera3.ToString();
	}
	
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
	    {
			
			// Escape leaves for TreciEkran only when none of the six dialogs is open. With
			// EkranPredReklame open, the next check closes that dialog instead, so a second Escape
			// is needed to leave.
			if (!NoMoreEkran.activeInHierarchy && !NagradniEkranZaBoostere.activeInHierarchy
				&& !EkranPredReklame.activeInHierarchy && !EkranGledajVideoDaDobijesZivot.activeInHierarchy
				&& !EkranNemaVideoOglasa.activeInHierarchy && !EkranNijeOnline.activeInHierarchy)
			{
				TreciEkran.SetActive(true);
	        	gameObject.SetActive(false);
			}
	    }
		
		if (Input.GetKeyUp (KeyCode.Escape) && EkranPredReklame.activeInHierarchy) {
			EkranPredReklame.SetActive (false);		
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
			
	        // Actions fire only when the release lands on the same object that was pressed, so
	        // dragging off a button cancels it.
	        if(rez == rez2)
	        {
	            if (rez2 == "BackDugme")
	            {
					TreciEkran.SetActive(true);
	        		gameObject.SetActive(false);
	            }
				if (rez2 =="Booster1")
				{
					// Each booster tap asks KomunikacijaGame to check the connection, then opens
					// the ad dialog showing that booster's picture.
					KomunikacijaGame.SendMessage("ProveriOnline");	
					PodigniDijalogZaBooster(1);
				}
				if (rez2 =="Booster2")
				{
					KomunikacijaGame.SendMessage("ProveriOnline");
					PodigniDijalogZaBooster(2);
				}
				if (rez2 =="Booster3")
				{
					KomunikacijaGame.SendMessage("ProveriOnline");
					PodigniDijalogZaBooster(3);
				}
				
				if (rez2 =="PlayFinal")
				{
					PlayerPrefs.SetInt("booster1",BrojBustera1);
					PlayerPrefs.SetInt("booster2",BrojBustera2);
					PlayerPrefs.SetInt("booster3",BrojBustera3);
					PlayerPrefs.Save();
					
					
					Resources.UnloadUnusedAssets();
					
					// Lives are reread from PlayerPrefs; with zero or fewer, NoMoreEkran opens
					// instead of the preloader scene loading.
					BrojZivota=PlayerPrefs.GetInt("BrojZivota");
					if (BrojZivota>0)
					{	StartCoroutine(UcitajPreloader());
					}
					else
					{
						NoMoreEkran.SetActive(true);	
					}
	            }
	
				if (rez2 == "UgasiDijalogDugme")
				{
					EkranPredReklame.SetActive(false);
				}
				if (rez2 == "Srce")
				{
					KomunikacijaGame.SendMessage("ProveriOnline");
					EkranGledajVideoDaDobijesZivot.SetActive(true);
				}
				
				if (rez2 == "OKEkranPredReklameDugme")
				{
					
						// The booster picture left active by PodigniDijalogZaBooster tells which
						// booster to request; Health is checked first, then Stit, then Macevi.
						if (SlicicaBoosterHealth.activeInHierarchy == true){
							KomunikacijaGame.SendMessage("KupiBooster1", 1);
						}
						else 
						{
							if (SlicicaBoosterStit.activeInHierarchy == true){
								KomunikacijaGame.SendMessage("KupiBooster2", 1);
							}
							else
							{
								if (SlicicaBoosterMacevi.activeInHierarchy == true){
									KomunikacijaGame.SendMessage("KupiBooster3", 1);
								}
								
								
							}
							
						}
						
						
				EkranPredReklame.SetActive(false);
				}
				if (rez2 =="BoosterZaVideoSlicica1")
				{
					KomunikacijaGame.SendMessage("KupiBooster1", 1);
					
					EkranPredReklame.SetActive(false);
				}
				if (rez2 =="BoosterZaVideoSlicica2")
				{
					KomunikacijaGame.SendMessage("KupiBooster2", 1);
					
					EkranPredReklame.SetActive(false);
				}
				if (rez2 =="BoosterZaVideoSlicica3")
				{
					KomunikacijaGame.SendMessage("KupiBooster3", 1);
					
					EkranPredReklame.SetActive(false);
				}
				
				if (rez2 == "OKEkranGledajVideoDaDobijesZivot")
				{
					// The OK button and the heart picture both send the same GetMore request with
					// 1.
					KomunikacijaGame.SendMessage("GetMore", 1);
					EkranGledajVideoDaDobijesZivot.SetActive(false);
				}
				if (rez2 == "SlicicaSrculencaDugme")
				{
					KomunikacijaGame.SendMessage("GetMore", 1);
					EkranGledajVideoDaDobijesZivot.SetActive(false);
				}
				if (rez2 == "UgasiDijalogEkranGledajVideoDaDobijesZivot")
				{
					EkranGledajVideoDaDobijesZivot.SetActive(false);
				}
				
				if (rez2 == "OKEkranNemaVideoOglasa")
				{
					EkranNemaVideoOglasa.SetActive(false);
				}
				if (rez2 == "UgasiDijalogEkranNemaVideoOglasa")
				{
					EkranNemaVideoOglasa.SetActive(false);
				}
				
				if (rez2 == "OKEkranNijeOnline")
				{
					EkranNijeOnline.SetActive(false);
				}
				if (rez2 == "UgasiDijalogEkranNijeOnline")
				{
					EkranNijeOnline.SetActive(false);
				}
	        }
	    }
	}
	
	/// <summary>
	/// Opens the ad dialog with all three pictures hidden, then shows only the picture for
	/// rbBoostera and resets it to unit scale. A value other than 1, 2 or 3 leaves all three
	/// hidden.
	/// </summary>
	void PodigniDijalogZaBooster(int rbBoostera)
	{
		EkranPredReklame.SetActive(true);
		
		SlicicaBoosterHealth.SetActive(false);
		SlicicaBoosterStit.SetActive(false);
		SlicicaBoosterMacevi.SetActive(false);
		
		if (rbBoostera == 1)
		{
			SlicicaBoosterHealth.SetActive(true);
			SlicicaBoosterHealth.transform.localScale=new Vector3(1f,1f,1f);
		}
		if (rbBoostera == 2)
		{
			SlicicaBoosterStit.SetActive(true);
			SlicicaBoosterStit.transform.localScale=new Vector3(1f,1f,1f);
		}
		if (rbBoostera == 3)
		{
			SlicicaBoosterMacevi.SetActive(true);
			SlicicaBoosterMacevi.transform.localScale=new Vector3(1f,1f,1f);
		}
	}
	
	/// <summary>
	/// Plays sound 3, shows Vrata, waits one second, then starts loading PreloaderScena
	/// asynchronously.
	/// </summary>
	IEnumerator UcitajPreloader()
	{
		ZvukGame.SendMessage("PustiZvuk",3);
		Vrata.SetActive(true);
		
		yield return new WaitForSeconds(1f);
		
		Application.LoadLevelAsync("PreloaderScena");
		
	}
	
	 void AnimateButton(GameObject btn,int Onoff)
	{
		// No click sound or press animation while NoMoreEkran or the reward screen is open.
		if (!NoMoreEkran.activeInHierarchy && !NagradniEkranZaBoostere.activeInHierarchy)
		{
		
			if (Onoff == 1)
			{
				ZvukGame.SendMessage("PustiZvuk",1);
			
			    btn.animation["DugmeScaleUp"].speed = 1.0F;
			    btn.animation.Play("DugmeScaleUp");
			}
			else
			{
				// On release the same clip plays backwards from its end, so the button shrinks
				// back to its resting size.
				btn.animation["DugmeScaleUp"].speed = -1.0F;
		        btn.animation["DugmeScaleUp"].normalizedTime = 1.0F;
		        btn.animation.Play("DugmeScaleUp");
			}
		}
	}
	//Pitas za ime dugmeta
 string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of the first collider hit within 30 units along the camera ray through
        // the touch, or an empty string when nothing is hit.
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
    return string.Empty;
    }
	
	IEnumerator KupiBooster1()
	{
		yield return null;
	}
	IEnumerator KupiBooster2()
	{
		yield return null;
	}
	IEnumerator KupiBooster3()
	{
		yield return null;
	}
}
