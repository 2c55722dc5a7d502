/*
 * Drives a popup's tap handling. A press raycasts from the cursor and scales the hit object up,
 * and a release plays that scale in reverse. A release over the same "xDugmeStiven" object sends
 * "ZavrsenoStiven" to the level-complete screen and deactivates this popup.
 */
using UnityEngine;

public class OtkljucanStiven : MonoBehaviour
{
	public GameObject ProsaoNivoEkran,ZvukGame;
	string rez=string.Empty;
	void Start ()
	{

	}

	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		  {
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez!=string.Empty)
				AnimateButton(GameObject.Find(rez),1);				
		  }
			if(Input.GetMouseButtonUp(0) && rez!=string.Empty)
			{
				Debug.Log (rez);
				AnimateButton(GameObject.Find(rez),2);
			
				string rez2=RaycastFunct(Input.mousePosition);
				
				// Comparing press and release names means dragging off a button before letting go
				// cancels it.
				if(rez==rez2)
				{
					if(rez2=="xDugmeStiven")
					{
						Debug.Log("xDugme Stiven");
						ProsaoNivoEkran.SendMessage("ZavrsenoStiven");
						gameObject.SetActive(false);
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
				ZvukGame.SendMessage("PustiZvuk",1);
			 btn.animation["DugmeScaleUp"].speed=1f;				
			 btn.animation.Play("DugmeScaleUp");
			 }
			 else
			 {
			  // Playing at speed -1 from the end shrinks the button back.
			  btn.animation["DugmeScaleUp"].speed=-1f;
			  btn.animation["DugmeScaleUp"].normalizedTime=1f;
			  btn.animation.Play("DugmeScaleUp");
			 }
		   }
	}
}
