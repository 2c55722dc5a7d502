/*
 * A like prompt where a press on a button plays its press animation and a release over the same
 * button acts on it. The like button sends a message to the Komunikacija object and stores a
 * PlayerPrefs flag. Like, no-thanks and close then show the failed or passed screen, chosen by
 * UmreoSkripta.PotvrdjenaSmrt, and hide the prompt.
 */
using UnityEngine;
using System.Collections;

public class FacebookLike : MonoBehaviour {
	//GameObjecti
	public GameObject ZvukGame;
	GameObject KomunikacijaGame;
	public GameObject NijeProsaoEkran;
	public GameObject ProsaoEkran;
	//Ostalo
	string rez=string.Empty;

	// Use this for initialization
	void Start () {
		// Centers the prompt horizontally on the main camera while keeping its own height and
		// depth.
		this.gameObject.transform.position = new Vector3(Camera.main.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
		KomunikacijaGame = GameObject.Find("Komunikacija");

		Debug.Log("facebooklike");
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0)){
			this.rez = RaycastFunct (Input.mousePosition);
			if(this.rez!=string.Empty){
				AnimateButton(GameObject.Find(this.rez),1);
			}
		}
		
		if(Input.GetMouseButtonUp(0) && rez!=string.Empty){
			Debug.Log (rez);
			AnimateButton(GameObject.Find(rez),2);
			
			// The action only fires if the release ray hits the same object name as the press did.
			string Rez2 = RaycastFunct (Input.mousePosition);
			
			if(rez==Rez2){
				if(Rez2=="LikeDugme"){
					StartCoroutine(Facebook());
					// The stored value is never read; HighscoreEkran only checks whether the key
					// exists.
					PlayerPrefs.SetString("lajkovano","a");	
					if(UmreoSkripta.PotvrdjenaSmrt){
						NijeProsaoEkran.SetActive(true);
					}
					else{
						ProsaoEkran.SetActive(true);
					}
					gameObject.SetActive(false);		
				}
				
				if(Rez2=="NoTnxDugme"){
					
					if(UmreoSkripta.PotvrdjenaSmrt){
						NijeProsaoEkran.SetActive(true);
					}
					else{
						ProsaoEkran.SetActive(true);
					}
					gameObject.SetActive(false);
				}
				if(Rez2=="xDugme"){
					if(UmreoSkripta.PotvrdjenaSmrt){
						NijeProsaoEkran.SetActive(true);
					}
					else{
						ProsaoEkran.SetActive(true);
					}
					gameObject.SetActive(false);
				}
			}
				
		}
	}

	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f); 
		// Returns the hit object's name, or an empty string when nothing within 70 units was hit.
		if (Physics.Raycast (ray, out hit, 70)){
			return hit.transform.name;
		}
		return string.Empty;
	}

	void AnimateButton(GameObject btn,int Onoff){
		if(btn.name!="Zatamni"){
			if(Onoff==1){
				ZvukGame.SendMessage("PustiZvuk",1);//ZVUK
				btn.animation["DugmeScaleUp"].speed=1;
				btn.animation.Play("DugmeScaleUp");
			}
			else{
				btn.animation["DugmeScaleUp"].speed=-1;
				btn.animation["DugmeScaleUp"].normalizedTime = 1;
				btn.animation.Play("DugmeScaleUp");
			}
		}
	}

	IEnumerator Facebook(){
		KomunikacijaGame.SendMessage("FacebookLike");
		yield return null;
	}
}
