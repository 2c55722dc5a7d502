/*
 * Grants one random booster each time the screen is enabled, bumping its PlayerPrefs count and
 * showing its icon. Update closes the screen on Escape unless NoMoreEkran is active. It also
 * closes it when a tap presses and releases on the same close or OK button. Every close sends
 * IzNagradnogEkrana to Ekran4 first.
 */
using UnityEngine;
using System;

public class SkriptaZaNagradniBooster : MonoBehaviour {
	
	public GameObject SlicicaBoosterStit;
	public GameObject SlicicaBoosterMacevi;
	public GameObject SlicicaBoosterHealth;
	public GameObject Ekran4;
	public GameObject ZvukGame;
	public GameObject NoMoreEkran;
	
	private string rez;
	
	void OnEnable () {
		// Integer Range excludes 300, so each 100-wide band is equally likely: below 100 grants
		// booster2, below 200 grants booster3, otherwise booster1.
		int izboorBoostera = UnityEngine.Random.Range(0,300);
		if(izboorBoostera < 100){
			SlicicaBoosterStit.SetActive(true);
			SlicicaBoosterMacevi.SetActive(false);
			SlicicaBoosterHealth.SetActive(false);
			int poeniBoostera2 = PlayerPrefs.GetInt("booster2");
			poeniBoostera2++;
			PlayerPrefs.SetInt("booster2", poeniBoostera2);
		}else if(izboorBoostera < 200){
			SlicicaBoosterMacevi.SetActive(true);
			SlicicaBoosterStit.SetActive(false);
			SlicicaBoosterHealth.SetActive(false);
			int poeniBoostera3 = PlayerPrefs.GetInt("booster3");
			poeniBoostera3++;
			PlayerPrefs.SetInt("booster3", poeniBoostera3);
		}else if(izboorBoostera < 300){
			SlicicaBoosterHealth.SetActive(true);
			SlicicaBoosterMacevi.SetActive(false);
			SlicicaBoosterStit.SetActive(false);
			int poeniBoostera1 = PlayerPrefs.GetInt("booster1");
			poeniBoostera1++;
			PlayerPrefs.SetInt("booster1", poeniBoostera1);
		}	
	}

	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape) && !NoMoreEkran.activeInHierarchy) {
			Ekran4.SendMessage("IzNagradnogEkrana");
			gameObject.SetActive(false);
		}
		// rez keeps the pressed name so the release can find the same button and confirm the tap
		// ended on it.
		if (Input.GetMouseButtonDown(0)) {
			rez = RaycastFunct(Input.mousePosition);
			if (rez != string.Empty) 
			{
				AnimateButton(GameObject.Find(rez),1);
			}					
		}else if(Input.GetMouseButtonUp(0) && rez != string.Empty) {
			AnimateButton(GameObject.Find(rez),2);
			string r2 = RaycastFunct(Input.mousePosition);
			if (rez == r2) {
				if(r2 == "xDugmeNagradniBooster") {
					Ekran4.SendMessage("IzNagradnogEkrana");
					gameObject.SetActive(false);
				}
				if(r2 == "OKEkranNagradniBooster") {
					Ekran4.SendMessage("IzNagradnogEkrana");
					gameObject.SetActive(false);
				}

			}
		}	
	}

	void AnimateButton(GameObject btn, int Onoff) {
		if (Onoff == 1) {
			ZvukGame.SendMessage("PustiZvuk", 1);
			btn.animation["DugmeScaleUp"].speed = 1;	
			btn.animation.Play("DugmeScaleUp");
		}
		else {
			// Speed -1 from normalizedTime 1 plays DugmeScaleUp backwards from its end, undoing
			// the press.
			btn.animation["DugmeScaleUp"].speed = -1;
			btn.animation["DugmeScaleUp"].normalizedTime = 1;	
			btn.animation.Play("DugmeScaleUp");
		}

	}

	string RaycastFunct(Vector3 tach) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		// Hits beyond 30 units are ignored, and an empty result means no button was hit.
		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
