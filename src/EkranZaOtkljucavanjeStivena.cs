/*
 * Runs a dialog whose X and OK buttons, or Escape, return to Ekran3, while UnlockNowDugme sends
 * KupiStivena with 1 to KomunikacijaGame. Taps follow the press-then-release pattern and act only
 * when both raycasts name the same object.
 */
using UnityEngine;
using System.Collections;

public class EkranZaOtkljucavanjeStivena : MonoBehaviour {
 public GameObject UnlockNowDugme;	//dugme OK u dijalogu
 public GameObject ReachLevelDugme;	
 public Transform XDugme;
 public GameObject ZvukGame;
 public GameObject Ekran3;		//rangirani ekran
 public GameObject KomunikacijaGame;
 public Transform SlicicaStivena;
 public GameObject EkranzaOtkljucanogStivena;
 
 
 private string rez;
 private bool dozvoljenoKliktanje=true;
 // Use this for initialization
 void Start () {
	 // Places the picture and ReachLevelDugme at fixed local positions when the screen first
	 // starts.
	 SlicicaStivena.transform.localPosition=new Vector3(0f,0.1f,0f);
	 ReachLevelDugme.transform.localPosition=new Vector3(0f,-0.25f,-6f);
 }
 
 // Update is called once per frame
 void Update () {
	if (Input.GetKeyUp(KeyCode.Escape))
  {
	  Ekran3.SetActive(true);
	  gameObject.SetActive(false);
  }
	 if (Input.GetMouseButtonDown(0))
    {        rez = RaycastFunct(Input.mousePosition);
            // A hit on KolajderzaIza gets no press animation, yet it still takes part in the
            // press-release name match.
            if (rez != string.Empty && rez!="KolajderzaIza")
            {
                AnimateButton(GameObject.Find(rez), 1);
            
            }
    }
    else if(Input.GetMouseButtonUp(0))
    {
        if (rez != string.Empty && rez!="KolajderzaIza")
        {
            AnimateButton(GameObject.Find(rez), 2);
        }
        string rez2 = RaycastFunct(Input.mousePosition);

        if(rez == rez2)
        {
		if (rez2 == "xDugme")
            {
				Ekran3.SetActive(true);
                gameObject.SetActive(false);
            }			
			// dozvoljenoKliktanje blocks repeat requests: after one tap, further UnlockNowDugme
			// taps are ignored until the coroutine re-enables them one second later.
			if (rez2 == "UnlockNowDugme" && dozvoljenoKliktanje)
            {	dozvoljenoKliktanje=false;
				StartCoroutine(CekajSekunduiDozvolikliktanje());
					
				KomunikacijaGame.SendMessage("KupiStivena",1);
				
            }
			if (rez2 == "OKDugmeStivenLocked")
            {			
				Ekran3.SetActive(true);					
                gameObject.SetActive(false);
            }
        }
    }
		
	 
 }
 
 IEnumerator CekajSekunduiDozvolikliktanje()
 {
	 yield return new WaitForSeconds(1.0f);
	 dozvoljenoKliktanje=true;
 }
 
 /// <summary>
 /// No name is filtered here. A press plays DugmeScaleUp forward with the click sound, and a
 /// release plays it backwards from its end.
 /// </summary>
 void AnimateButton(GameObject btn,int Onoff)
{
    if (Onoff == 1)
    {
		ZvukGame.SendMessage("PustiZvuk",1);
	
        btn.animation["DugmeScaleUp"].speed = 1.0F;

        btn.animation.Play("DugmeScaleUp");
    }
    else
    {
        btn.animation["DugmeScaleUp"].speed = -1.0F;
        btn.animation["DugmeScaleUp"].normalizedTime = 1.0F;
        btn.animation.Play("DugmeScaleUp");
    }
}

string RaycastFunct(Vector3 tach)
{
	    RaycastHit hit;
	    Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
	    if (Physics.Raycast(ray, out hit, 30))
	    {
	        return hit.transform.name;
	    }
	    return string.Empty;
	}

/// <summary>
/// Swaps this dialog for EkranzaOtkljucanogStivena.
/// </summary>
private void OtkljucajStivena()
{
	EkranzaOtkljucanogStivena.SetActive(true);
	
	gameObject.SetActive(false);
}

}
