/*
 * Runs a character-select screen with two choices. At start it reads the life count, sets the
 * visibility of two objects from the local date, and marks the second character unlocked if the
 * stored level index is above 5 or the StivenKupljen key exists. Update uses the same press and
 * release raycast scheme as the other menus, and ignores mouse input while EkranZaStivena is
 * active. A confirmed pick stores 1 or 2 under Karakter and moves to CetvrtiEkran.
 */
using UnityEngine;
using System;

public class Ekran3 : MonoBehaviour {
	
	public GameObject KomunikacijaGame;
	public GameObject ZvukGame;
	
	public GameObject DrugiEkran;
	public GameObject CetvrtiEkran;
	
	public GameObject OtkljucanoTekst;
	public GameObject ZakljucanoTekst;
	
	
	string rez;
	
	public GameObject Kljuc;
	
	bool StivenUnlocked;
	public GameObject Kapa1;
	public GameObject Kapa2;
	
	int BrojZivota;
	public TextMesh ZivotiSrce;
	
	public GameObject EkranZaStivena;
	public GameObject EkranGledajVideoDaDobijesZivot;
	public GameObject EkranNemaVideoOglasa;
	public GameObject EkranNijeOnline;
	
	void Start () 
	{
		KomunikacijaGame=GameObject.Find("Komunikacija");
		
		BrojZivota=PlayerPrefs.GetInt("BrojZivota");;
		
		ZivotiSrce.text=BrojZivota.ToString();
		
		// Kapa1 and Kapa2 are shown when the local month is 12 and the day is above 20, or the
		// month is 1 and the day is below 5. They are hidden otherwise.
		if(DateTime.Now.Month==12)
		{
			if(DateTime.Now.Day>20)
			{
				Kapa1.SetActive(true);
				Kapa2.SetActive(true);
			}
			else
			{
				Kapa1.SetActive(false);
                Kapa2.SetActive(false);
			}
		}
		else if(DateTime.Now.Month==1)
		{
			if(DateTime.Now.Day<5)
			{
				Kapa1.SetActive(true);
				Kapa2.SetActive(true);
			}
			else
			{
				Kapa1.SetActive(false);
                Kapa2.SetActive(false);
			}
		}
		else
		{
			Kapa1.SetActive(false);
            Kapa2.SetActive(false);
		}
		
		if(Ekran2.sveotkljucano)
		{
			// The key is written here so that the check below finds it.
			PlayerPrefs.SetString("StivenKupljen","otkljucan");
		}
		
		// Either condition unlocks. GetInt gives 0 when OtkljucanoDo is missing, so a first run
		// stays locked unless the key exists.
		if(PlayerPrefs.GetInt("OtkljucanoDo")>5 || PlayerPrefs.HasKey("StivenKupljen"))
		{
			StivenUnlocked=true;
		}
		
		if(StivenUnlocked)
		{
			Kljuc.SetActive(false);
			OtkljucanoTekst.SetActive(true);
			ZakljucanoTekst.SetActive(false);
		}
	}
	
	//za kljuc
	void OtkljucajStivena()
	{
		// Repeats Start's unlocked display without writing PlayerPrefs, so on the next run Start
		// decides again from stored values.
		StivenUnlocked=true;
		Kljuc.SetActive(false);
		OtkljucanoTekst.SetActive(true);
		ZakljucanoTekst.SetActive(false);
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape returns to DrugiEkran only when no dialog is open. EkranZaStivena is checked
			// with activeSelf, its own flag only.
			if(EkranZaStivena.activeSelf==false && !EkranGledajVideoDaDobijesZivot.activeInHierarchy && !EkranNemaVideoOglasa.activeInHierarchy && !EkranNijeOnline.activeInHierarchy)
			{
				DrugiEkran.SetActive(true);
				this.gameObject.SetActive(false);
			}
		}
		
		if(Input.GetMouseButtonDown(0) && EkranZaStivena.activeSelf==false)
		{
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez!=string.Empty)
			{
				
				GameObject btndown=GameObject.Find(rez);
				
				AnimateButton(btndown,1);	
			}
		}
			
		else if(Input.GetMouseButtonUp(0) && EkranZaStivena.activeSelf==false)
		{
			
			if(rez!=string.Empty)
			{
				GameObject btnup=GameObject.Find(rez);
				
				AnimateButton(btnup,2);
				
				string pomstrup=RaycastFunct(Input.mousePosition);
				
				if(rez==pomstrup)
				{
					if(pomstrup=="BackDugme")
					{
						DrugiEkran.SetActive(true);
						this.gameObject.SetActive(false);
					}
					
					if(pomstrup=="BrusDugme")
					{
						
						PlayerPrefs.SetInt("Karakter", 1);
						CetvrtiEkran.SetActive(true);
						// The button's scale is reset before this screen is hidden, so it does not
						// come back enlarged from the press animation.
						GameObject.Find(pomstrup).transform.localScale=new Vector3(1,1,1);
						this.gameObject.SetActive(false);
					}
					
					
					if(pomstrup=="StivenDugme")
					{
						if(StivenUnlocked){
							PlayerPrefs.SetInt("Karakter", 2);
							CetvrtiEkran.SetActive(true);
							GameObject.Find(pomstrup).transform.localScale=new Vector3(1,1,1);
							this.gameObject.SetActive(false);
						}
						else
						{	
							// A locked character opens EkranZaStivena instead of starting the
							// game.
							GameObject.Find(pomstrup).transform.localScale=new Vector3(1,1,1);
							EkranZaStivena.SetActive(true);
							this.gameObject.SetActive(false);
						}
					}
					
					if(pomstrup=="Srce")
					{
						KomunikacijaGame.SendMessage("ProveriOnline");
						
						EkranGledajVideoDaDobijesZivot.SetActive(true);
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
	
	/// <summary>
	/// Unlike the other screens, there is no name filter, so every object the ray hits must have an
	/// Animation with a DugmeScaleUp clip.
	/// </summary>
	void AnimateButton(GameObject btn, int Onoff)
	{
		
		if(Onoff==1)
		{
			ZvukGame.SendMessage("PustiZvuk",1);
			
			btn.animation["DugmeScaleUp"].speed=1;
			
			btn.animation.Play("DugmeScaleUp");
		}
		else
		{
			btn.animation["DugmeScaleUp"].speed=-1;
			
			btn.animation["DugmeScaleUp"].normalizedTime=1;
			
			btn.animation.Play("DugmeScaleUp");
		}		
	}
	
	string RaycastFunct(Vector3 tach)
	{
		// Same ray setup as Ekran2: a 30-unit range, returning an empty string when nothing is
		// hit.
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name;
		} 
		return string.Empty;
	}
}
