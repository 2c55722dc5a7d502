using UnityEngine;

public class OtvoriPauzu : MonoBehaviour {

	private string rez;
	public GameObject Dete;
	private bool boolzareklame=false;
	public static bool boolFaceGPlusTwit=false;
	
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape pauses the game by freezing time and showing the menu at the camera's x.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!Dete.activeInHierarchy)
			{
				Time.timeScale=0;
				
				transform.position=new Vector3(Camera.main.transform.position.x,transform.position.y,transform.position.z);
				Dete.SetActive(true);
			}
		}
		
		// The pause button fires only when press and release hit the same object.
		if(Input.GetMouseButtonDown(0))         //desi da se klikne na neko dugme i uvek jednom zove funkciju raycast i idi u nju unutra
		{
		rez=RaycastFunct(Input.mousePosition);
		
		}
			else if(Input.GetMouseButtonUp(0))          //sa ovom logikom gore se zove samo jednom raycast, dok u translate verziji se zove ceo vreme
			{
				if(rez!=string.Empty)
				{
						string rez2=RaycastFunct(Input.mousePosition);
					if(rez==rez2 && rez2==("PauzaDugme6"))
					{
						
						{
							Time.timeScale=0;
							
							transform.position=new Vector3(Camera.main.transform.position.x,transform.position.y,transform.position.z);
							Dete.SetActive(true);
						}
					}
					
					
				}
			}
		
	}
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		if(btn.name=="PauzaDugme6")
		{
			if(Onoff==1)
			{
				btn.animation["DugmeScaleUp"].speed=1;
				btn.animation.Play("DugmeScaleUp");
			}else
			{
				btn.animation["DugmeScaleUp"].speed=-1;
				btn.animation["DugmeScaleUp"].normalizedTime=1;
				btn.animation.Play("DugmeScaleUp");
			}
		}
	}
    /// <summary>
    /// Runs on both pause and resume; on resume it requests an ad unless FB is counting down
    /// skipped resumes. Either way the game comes back paused.
    /// </summary>
    void OnApplicationPause(bool status)
    {
		if(!status)
		{
			if(GlavnaPrviMeni.FB==0)
			{
				GameObject.Find("Komunikacija").SendMessage("Reklame","naonresume");
			}
			else
			{
				GlavnaPrviMeni.FB--;
			}
		}
        Time.timeScale = 0;

        transform.position = new Vector3(Camera.main.transform.position.x, transform.position.y, transform.position.z);
        Dete.SetActive(true);
    }
	
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		// The ray is cast at most 30 units; a miss returns an empty name.
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*(4.71f));
		
		if(Physics.Raycast(ray,out hit,30))
		{
			return(hit.transform.name);
		}
		return(string.Empty);
	}
}
