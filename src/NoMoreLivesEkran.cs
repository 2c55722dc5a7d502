/*
 * A no-more-lives dialog. Escape or the close button hides it. A press and release on the same
 * button asks the Komunikacija object to ask friends, or to get more with an argument of 1.
 */
using UnityEngine;
using System.Collections;

public class NoMoreLivesEkran : MonoBehaviour {

	public GameObject KomunikacijaGame;
	string rez;

	// Use this for initialization
	void Start () {
		KomunikacijaGame = GameObject.Find("Komunikacija");
		
		Debug.Log("No more lives");
	}
	
	// Update is called once per frame
	void Update () {
		// Escape closes the dialog even in the middle of a press.
		if(Input.GetKeyUp(KeyCode.Escape)){
			gameObject.SetActive (false);
		}
		
		if(Input.GetMouseButtonDown(0)){
			this.rez = RaycastFunct (Input.mousePosition);
			if(this.rez!=string.Empty){
				AnimateButton(GameObject.Find(this.rez),1);
			}
		}
		
		if(Input.GetMouseButtonUp(0) && rez!=string.Empty){
			Debug.Log (rez);
			AnimateButton(GameObject.Find(rez),2);
			
			string Rez2 = RaycastFunct (Input.mousePosition);
			
			if(rez==Rez2){
				if(Rez2=="AskFriendsDugme"){
					StartCoroutine(AskFriends());
				}
				
				if(Rez2=="GetMoreDugme"){
					StartCoroutine(GetMore());
				}
				
				if(Rez2=="xDugme"){
					gameObject.SetActive (false);
				}
				
			}
		}
	}
    
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f); 
		// Buttons are identified by the name of the hit transform; GameObject.Find then looks up
		// an active object with that name.
		if (Physics.Raycast (ray, out hit, 70)){
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Unlike the other screens, no sound plays on press here, only the scale animation.
	/// </summary>
	void AnimateButton(GameObject btn,int Onoff){
		if(btn.name!="Zatamni"){
			if(Onoff==1){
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

	IEnumerator AskFriends(){
		KomunikacijaGame.SendMessage("AskFriends");
		yield return null;
	}
	
	IEnumerator GetMore(){
		KomunikacijaGame.SendMessage("GetMore",1);
		yield return null;
	}

}
