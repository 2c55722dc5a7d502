/*
 * Lets the player drag on-screen control buttons to new places and stores where each one is left.
 * A press on any named object other than "OK" or "Pauza" picks that object. While the button is
 * held, Update pulls it toward the pointer every frame. Release writes its local x and y to
 * preferences keyed by the object's name, and "OK" flushes them with PlayerPrefs.Save.
 */
using UnityEngine;

public class PodesavanjeDugmica : MonoBehaviour {
	
	bool Pomeraj;
	private string rez;
	public Transform Deo;
	
	private Vector3 StartnaPozicija;
	
	private Vector3 StartnaMish;
	
	private Vector3 TrenutnaPozicija;
	
	private Vector3 NovaTrenutnaPozicija;
	
	private string pomerajSta=string.Empty;   // this string will keep the name of the control button being moved
	
	// Use this for initialization
	void Start () {
	
		
	}


	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
	
			// The raycast stores the name and GameObject.Find looks it up, so the dragged object
			// is the first active one with that name.
			if(rez!=string.Empty && rez!="OK" && rez!="Pauza")
			{
				pomerajSta=rez;
				Deo=GameObject.Find(rez).transform;
				StartnaPozicija=Deo.position;	
				StartnaMish=Input.mousePosition;
				print(rez);
				Pomeraj=true;
				
				print(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			}else if(rez=="OK")
			{
				PlayerPrefs.Save();
			}
			
		}
		if(Pomeraj)
		{
			TrenutnaPozicija=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The y value is kept between -9 and 8 and z is fixed at -49. MoveTowards limits each
			// frame's step to 0.5 world units, so a quick pointer move is followed over several
			// frames.
			NovaTrenutnaPozicija=new Vector3(TrenutnaPozicija.x,Mathf.Clamp(TrenutnaPozicija.y,-9f,8f),-49f);
			Deo.position=Vector3.MoveTowards(Deo.position,NovaTrenutnaPozicija,0.5f);
		}
		if(Input.GetMouseButtonUp(0))
		{
			print(NovaTrenutnaPozicija);
			Pomeraj=false;
			
			// Local coordinates are stored, so the saved layout stays relative to the button's
			// parent. For a button named "Skok", the keys are "SirinaSkok" and "VisinaSkok".
			PlayerPrefs.SetFloat("Sirina"+pomerajSta,Deo.localPosition.x);
			PlayerPrefs.SetFloat("Visina"+pomerajSta,Deo.localPosition.y);
		}
	
	}
	
	
	
	
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*(4.71f));
		
		// The reach here is 70 units, longer than the 30 used in the pause scripts.
		if(Physics.Raycast(ray,out hit,70))
		{
			return(hit.transform.name);
		}
		return(string.Empty);
	}
	
	
	void AnimateButton(GameObject btn, int Onoff)
	{
			if(Onoff==1)
			{
			
			}else
			{
				
			}
		
	}
}
