using UnityEngine;
using System.Collections;

public class RateEkran : MonoBehaviour
{
	public GameObject ZvukGame;
	GameObject KomunikacijaGame;	
	public GameObject NijeProsaoEkran,ProsaoEkran;
	
	string rez=string.Empty;
	void Start ()
	{
		gameObject.transform.position=new Vector3(Camera.main.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
		KomunikacijaGame=GameObject.Find("Komunikacija");
	}
	
	void Update()
	{
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez!=string.Empty)
				AnimateButton(GameObject.Find(rez),1);				
		}
			if(Input.GetMouseButtonUp(0) && rez!=string.Empty)
			{
				AnimateButton(GameObject.Find(rez),2);
			
				string rez2=RaycastFunct(Input.mousePosition); 
		
				if(rez==rez2)
				{
					if(rez2=="RateDugme")
					{
						 StartCoroutine(Rate());
						
						PlayerPrefs.SetString("rejtovano","a");
						
						if(UmreoSkripta.PotvrdjenaSmrt)
						{
							NijeProsaoEkran.SetActive(true);
						}
						else
						{
							ProsaoEkran.SetActive(true);
	                    }
						
						gameObject.SetActive(false);
					}
					  if(rez2=="NoTnxDugme")
					  {
						 if(UmreoSkripta.PotvrdjenaSmrt)
						{
							NijeProsaoEkran.SetActive(true);
						}
						else
						{
							ProsaoEkran.SetActive(true);
	                    }
						  gameObject.SetActive(false);
					  }
					  
					  if(rez2=="xDugme")
					  {
						   if(UmreoSkripta.PotvrdjenaSmrt)
						{
							NijeProsaoEkran.SetActive(true);
						}
						else
						{
							ProsaoEkran.SetActive(true);
	                    }
						  gameObject.SetActive(false);
					  }
				}
			}
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);

		if(Physics.Raycast(ray,out hit,70)){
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
			
		         ZvukGame.SendMessage("PustiZvuk",1);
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

	
	IEnumerator Rate()
	{
		KomunikacijaGame.SendMessage("Rate");
		yield return null;
		
		#if UNITY_ANDROID
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
		using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
		obj_Activity.Call ("Rate");
		}}
		#endif	
		yield return null;
	}
}
