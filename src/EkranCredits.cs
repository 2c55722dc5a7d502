/*
 * Scrolls a credits text block upward on its own, lets the player drag it, and returns to
 * PrviEkran on Escape or the back button. While no finger is down, Update keeps the text between y
 * = -10 and granica. A press records the mouse and text positions, a hold moves the text by the
 * world-space mouse delta, and a release sets a glide target that MoveTowards reaches before
 * auto-scroll resumes.
 */
using UnityEngine;

public class EkranCredits : MonoBehaviour {
	public GameObject PrviEkran;
	public GameObject BackDugme;
	public GameObject MonsteriInterfejs;
	
	private string rez;
	
	public GameObject ZvukGame;
	public GameObject Tekstovi;
	
	public float granica=472.3f;
	
	private float Brzina;
	private float maxBrzina=0.2f;
	
	private bool prstDoleBool;
	
	private Vector3 MisPozicija,MisPozicijaKraj,PocetnaTekstovi,KrajnjaTekstovi;
	public float MinRazlika=4.0f;
	
	private bool PomeriAuto;
	
	private bool prekoMaksimuma;
	
	public float BrzinaSlide=10f;
	
	void OnEnable () {
		MonsteriInterfejs.SetActive(false);
	}
	
	void Start () {
		// Brzina starts at 0, so this gives 0.2 × 0.1515 = 0.0303, and the text climbs 0.01515
		// units per frame.
		Brzina=(Mathf.Lerp(Brzina,maxBrzina,0.1515f));
		
	}
	
	void Update () {
		
		
		// Wrapping is skipped while prstDoleBool is set. During a drag or glide the text can leave
		// the range, and it snaps back to y = -10 on the first frame afterwards.
		if (Tekstovi.transform.localPosition.y>=granica && !prstDoleBool)
		{
			Tekstovi.transform.localPosition=new Vector3(0f,-10f,0f);
		}
		else if (Tekstovi.transform.localPosition.y < -10f && !prstDoleBool)
		{
			Tekstovi.transform.localPosition=new Vector3(0f,-10f,0f);
		}
		else if (!prstDoleBool)
			Tekstovi.transform.Translate (new Vector3(0f,Brzina/2f,0f));
		
		
		if (Input.GetKeyUp(KeyCode.Escape))
	    {
			MonsteriInterfejs.SetActive(true);
			PrviEkran.SetActive(true);
	        gameObject.SetActive(false);
	    }
		
		if (Input.GetMouseButtonDown(0))
		{	prstDoleBool=true;
			MisPozicija=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			
			PocetnaTekstovi=Tekstovi.transform.localPosition;
			
			rez = RaycastFunct(Input.mousePosition);
	        if (rez != string.Empty)
	        {
	            AnimateButton(GameObject.Find(rez), 1);
	
	        }
			
		}
		else if (Input.GetMouseButton(0))
		{
			Tekstovi.transform.localPosition=new Vector3(Tekstovi.transform.localPosition.x,
				PocetnaTekstovi.y+(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - MisPozicija.y),Tekstovi.transform.localPosition.z);
				
			
			
		}
		else if (Input.GetMouseButtonUp(0))
		{
			
			if (rez != string.Empty)
	        {
	            AnimateButton(GameObject.Find(rez), 2);

	        }
			string rez2 = RaycastFunct(Input.mousePosition);
	        if (rez == rez2)
	        {
	            if (rez2 == "BackDugme")
	            {
	                MonsteriInterfejs.SetActive(true);
					PrviEkran.SetActive(true);
	                gameObject.SetActive(false);
	            }
	        }
			
			
			MisPozicijaKraj = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			// A release more than MinRazlika (4) world units above the press glides the text 5
			// units further up, and more than 4 below glides it 5 down. Anything else holds it in
			// place. Every case sets PomeriAuto so that prstDoleBool gets cleared.
			float razlika = (MisPozicijaKraj.y - MisPozicija.y);
			
			if (razlika> MinRazlika)
			{
				KrajnjaTekstovi=new Vector3(Tekstovi.transform.localPosition.x,Tekstovi.transform.localPosition.y+5.0f,Tekstovi.transform.localPosition.z);
				PomeriAuto=true;
			}
			else if (razlika <-MinRazlika)
			{
				KrajnjaTekstovi=new Vector3(Tekstovi.transform.localPosition.x,Tekstovi.transform.localPosition.y-5.0f,Tekstovi.transform.localPosition.z);
				PomeriAuto=true;
			}
			else
			{
				KrajnjaTekstovi=Tekstovi.transform.localPosition;
				PomeriAuto=true;
			}
			
			rez=string.Empty;
		}
		
		if (PomeriAuto)
		{
			Tekstovi.transform.localPosition=Vector3.MoveTowards(Tekstovi.transform.localPosition,KrajnjaTekstovi,Time.deltaTime*BrzinaSlide);
			
			// MoveTowards lands exactly on the target, so this equality ends the glide and hands
			// control back to the auto-scroll.
			if (Tekstovi.transform.localPosition.y==KrajnjaTekstovi.y)
			{
				PomeriAuto=false;
				prstDoleBool=false;
			}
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
	void AnimateButton(GameObject btn,int Onoff)
	{
	if (!btn.name.Contains("Level"))		//mora uslov ili animacija u 0 krene svaki put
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
	}
}
