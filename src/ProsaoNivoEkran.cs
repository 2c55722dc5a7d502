/*
 * Runs the level-complete screen: on start it shows the total score, the chosen character, the
 * level title and a seasonal hat pair, and schedules an ad request. On level 6, once ever and
 * unless a purchase key exists, it opens an unlock popup after eight seconds. It then moves itself
 * away and blocks taps until the popup calls ZavrsenoStiven. Button releases then reload scene 2
 * for continue, restart or the levels list.
 */
using UnityEngine;
using System.Collections;

public class ProsaoNivoEkran : MonoBehaviour
{
	 public GameObject ZvukGame;
	 string rez=string.Empty;
	 public GameObject ContinueDugme;
	 public GameObject Brus,Stiven;
	 public TextMesh ScoreText,NaslovText;
	 int nivo;
	 public GameObject Kapa1,Kapa2;
	 Vector3 pozicija;
	 public GameObject EkranDaJeOtkljucanStiven;
	 /// <summary>
	 /// True from the start of the popup coroutine until ZavrsenoStiven, so taps are ignored during
	 /// the wait too.
	 /// </summary>
	 bool otkljucavaStivena;
	void Start ()
	{	
		ScoreText.text=PlayerPrefs.GetInt("UkupanScore").ToString();
		
		if(PlayerPrefs.GetInt("Karakter")==1)
		{
		  Brus.SetActive(true);
		  Stiven.SetActive(false);
		}
		else
		{
		 Stiven.SetActive(true);
		 Brus.SetActive(false); 	
		}
		
		nivo=PlayerPrefs.GetInt("nivo");
		
		// Clears the key for this level, e.g. level 6 writes "Olaksaj6" as 0.
		PlayerPrefs.SetInt("Olaksaj"+nivo,0);
		
		if(PlayerPrefs.GetString("SetovanJezik")=="arapski")
		 NaslovText.text=nivo+" "+PlayerPrefs.GetString("LevelTekst"); 	        	
		else NaslovText.text=PlayerPrefs.GetString("LevelTekst")+" "+nivo;
		
		StartCoroutine(Reklame());
		
		if(nivo==12)
		{
			ContinueDugme.SetActive(false);
		}
		else
		{
		 /* za Otkljucaj Stivena za 5 Casi ACTION */
			if(!PlayerPrefs.HasKey("PrikazanOtkljucajStivena") && nivo==6 &&!PlayerPrefs.HasKey("StivenKupljen"))
			{
				// Written before the coroutine starts, so the popup is offered at most once across
				// sessions.
				PlayerPrefs.SetInt("PrikazanOtkljucajStivena",1);
				Debug.Log("StartCoroutine(Cekaj5ICastiSaStivena());");
				StartCoroutine(Cekaj5ICastiSaStivena());
			}
		}
		
		// && binds tighter than ||, so this is two separate date ranges joined by or.
		if(System.DateTime.Now.Month==12 && System.DateTime.Now.Day>20 || System.DateTime.Now.Month==1 && System.DateTime.Now.Day<5)	
		{
			Kapa1.SetActive(true);Kapa2.SetActive(true);
		}
		else
		{
		 Kapa1.SetActive(false);Kapa2.SetActive(false);	
		}
	}
	
	 IEnumerator Reklame()
	{
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("Komunikacija").SendMessage("Reklame","nagameover");
	}
	
	 IEnumerator Cekaj5ICastiSaStivena()
	{
	 otkljucavaStivena=true;
	 yield return new WaitForSeconds(8);
	 // Saves the screen's position before moving it to (200,200,200), so ZavrsenoStiven can put it
	 // back.
	 pozicija=gameObject.transform.position;
	 EkranDaJeOtkljucanStiven.SetActive(true);
	 gameObject.transform.position=Vector3.one*200;
		
	}
	
	public void ZavrsenoStiven()
	{
		otkljucavaStivena=false;
		gameObject.transform.position=pozicija;
	}
	void Update ()
	{
		// Escape is checked every frame, even while the popup blocks taps.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
		  GlavnaPrviMeni.UcitajSta=2;
		  Application.LoadLevel(2);
		}
		
		if(Input.GetMouseButtonDown(0) &&!otkljucavaStivena)
		  {
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez!=string.Empty)
				AnimateButton(GameObject.Find(rez),1);				
		  }
			if(Input.GetMouseButtonUp(0) && !otkljucavaStivena && rez!=string.Empty)
			{
				AnimateButton(GameObject.Find(rez),2);
			
				string rez2=RaycastFunct(Input.mousePosition);
				
				if(rez==rez2)
				{
					if(rez2=="ContinueDugme")
					{
						
					   // Continue advances and saves the level, e.g. 6 becomes 7, before loading;
					   // restart leaves nivo unchanged.
					   nivo++;
					   PlayerPrefs.SetInt("nivo",nivo);
					   GlavnaPrviMeni.UcitajSta=3;
					   Application.LoadLevel(2);
					}
					if(rez2=="RestartDugme")
					{
					   GlavnaPrviMeni.UcitajSta=3;
					   Application.LoadLevel(2);
					}
					
				   if(rez2=="LevelsDugme")
					{ 
						GlavnaPrviMeni.UcitajSta=2;
					   Application.LoadLevel(2);
					}
			   }
			}
	}
	
	string RaycastFunct(Vector3 tach)
	{	
		RaycastHit hit;		
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);

		if(Physics.Raycast(ray,out hit,70))
		{
			return hit.transform.name;	
		}
		
			return string.Empty;
	}	
	
	void AnimateButton(GameObject btn,int Onoff)
	{
		   if(btn.name!="Zatamni")
		   { 
			 if(Onoff==1)
			 {
				 if(PlayerPrefs.GetInt("Sounds")==1)
			  {ZvukGame.SendMessage("PustiZvuk",1);}
			 btn.animation["DugmeScaleUp"].speed=1f;				
			 btn.animation.Play("DugmeScaleUp");
			 }
			 else
			 {
			  btn.animation["DugmeScaleUp"].speed=-1f;
			  btn.animation["DugmeScaleUp"].normalizedTime=1f;
			  btn.animation.Play("DugmeScaleUp");
			 }
		   }
	}
}
