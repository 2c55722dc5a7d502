/*
 * A popup with three exits: Escape, "xDugmeStiven" and "OKEkranZaStivenaUnlocked". Each exit
 * reactivates Ekran3, sends it "OtkljucajStivena", and deactivates this popup. Clicks use the
 * shared pattern: press records the hit name, and release must hit the same object.
 */
using UnityEngine;

public class OtkljucanStevaPrvaScena : MonoBehaviour 
{
	public GameObject Ekran3;
	/// <summary>
	/// The object name hit on press; it is empty when the press hit nothing.
	/// </summary>
	string rez;
	public GameObject ZvukGame;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		//Ukoliko se pusti ESC, vracamo se na treci ekran
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Ekran3.SetActive(true);
			// DontRequireReceiver avoids an error if no component on Ekran3 implements
			// "OtkljucajStivena".
			Ekran3.SendMessage("OtkljucajStivena",SendMessageOptions.DontRequireReceiver);
			this.gameObject.SetActive(false);	
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)
				AnimateButton(GameObject.Find(rez),1);
		}
		// This is a separate if rather than else-if, so a press and release in the same frame are
		// both handled.
		if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),2);
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					// Both buttons lead to the same result.
					if(rez1 == "xDugmeStiven")
					{
						Debug.Log("Aktiviram treci ekran");
						Ekran3.SetActive(true);
						Ekran3.SendMessage("OtkljucajStivena",SendMessageOptions.DontRequireReceiver);
						this.gameObject.SetActive(false);	
					}else if(rez1 == "OKEkranZaStivenaUnlocked"){
						Debug.Log("Aktiviram treci ekran");
						Ekran3.SetActive(true);
						Ekran3.SendMessage("OtkljucajStivena",SendMessageOptions.DontRequireReceiver);
						this.gameObject.SetActive(false);	
					}
				}
			}
		}
	}
	
	void AnimateButton(GameObject btn,int Onoff)
	{
		if(Onoff == 1)
		{
			ZvukGame.SendMessage("PustiZvuk",1);
			btn.animation["DugmeScaleUp"].speed = 1f;
			btn.animation.Play("DugmeScaleUp");
		}
		else{
			// Running the clip backwards from its end shrinks the pressed button back.
			btn.animation["DugmeScaleUp"].speed = -1f;
			btn.animation["DugmeScaleUp"].normalizedTime = 1f;
			btn.animation.Play("DugmeScaleUp");
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward *4.71f);
		
		// Casts up to 30 units from the main camera and returns the hit name, or empty.
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
