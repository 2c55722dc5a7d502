/*
 * Plays a timed logo intro and then loads the next scene. Kontrola is a coroutine that steps the
 * shared counter stanje and switches objects, clips and animations on after fixed waits. Update
 * reads stanje every frame to show the two star objects and to shrink one line object at a time.
 * When the sequence ends it sets the "UpaliReklame" preference and loads scene 1 on the first
 * launch, or scene 2 on later launches.
 */
using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {

	
	public AudioSource Klip1;
	public AudioSource Klip2;
	
	public GameObject Finalna;
	public GameObject NarandzastaPoz;
	public GameObject BelaPozadina;
	public GameObject Kockica;
	
	public GameObject Prekriveno;
	public GameObject zvezdica1;
	public GameObject zvezdica2;
	
	public GameObject Linije;
	public GameObject Linija1;
	public GameObject Linija2;
	public GameObject Linija3;
	public GameObject Linija4;
	public GameObject Linija5;
	public GameObject Linija6;
	public GameObject Linija7;
	
	
	
	/// <summary>
	/// Starts at -1, so Update does nothing during the first 2 s. Kontrola raises it one step at a
	/// time up to 9, and each value from 0 to 8 selects one branch in Update.
	/// </summary>
	int stanje=-1;
	
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Kontrola());
	}
	
	IEnumerator Kontrola()
	{
		yield return new WaitForSeconds(2);
		
		
		// State 0 lasts 1 s and state 1 lasts 0.5 + 0.5 = 1 s, so each star stays switched on
		// before the white background appears.
		stanje++;
		Linije.SetActive(true);
		
		Prekriveno.SetActive(true);
		
		yield return new WaitForSeconds(1);
		
		stanje++;
		
		yield return new WaitForSeconds(0.5f);
		
		Klip1.Play();
		
		yield return new WaitForSeconds(0.5f);
		//postajeBelo
		
		BelaPozadina.SetActive(true);
		Finalna.SetActive(true);
		
		stanje++;
		
		// States 2 to 7 each last 0.166 s. State 8 lasts 0.166 + 0.25 + 0.75 s, so the last line
		// has the longest time to shrink.
		Kockica.animation.Play("Kockica");
		
		yield return new WaitForSeconds(0.166f);
		
		stanje++;
		
		yield return new WaitForSeconds(0.166f);
		
		stanje++;
		
		yield return new WaitForSeconds(0.166f);
		stanje++;
		
		yield return new WaitForSeconds(0.166f);
		
		stanje++;
		
		yield return new WaitForSeconds(0.166f);
		stanje++;
		
		yield return new WaitForSeconds(0.166f);
		
		stanje++;
		yield return new WaitForSeconds(0.166f);
		NarandzastaPoz.animation.Play("narHide");
		
		Prekriveno.animation.Play("sakrij");
		
		yield return new WaitForSeconds(0.25f);
		Klip2.Play();
		
		yield return new WaitForSeconds(0.75f);
		
		stanje++;
		
		Debug.Log("sledeca scena");
		
		PlayerPrefs.SetInt("UpaliReklame",1);
		
		// The key is written only when it is missing, so scene 1 is loaded on the first run and
		// scene 2 on every later run.
		if(PlayerPrefs.HasKey("VecPaljeno"))
		{
			Application.LoadLevel(2);
		}else
			{
				PlayerPrefs.SetString("VecPaljeno","nesto");
				Application.LoadLevel(1);
			}
	}
	
	void Update()
	{
		if(stanje==0)
		{
			zvezdica1.SetActive(true);
		}else if(stanje==1)
		{
			zvezdica2.SetActive(true);
		}else if(stanje==2)
			{
					// MoveTowards changes the y scale by at most deltaTime*rate each frame. At
					// rate 7.53, the 0.166 s step moves it about 1.25 units toward 0, and at rate
					// 6 about 1.0 unit. The x and z targets stay at 1.
					Linija1.transform.localScale=Vector3.MoveTowards(Linija1.transform.localScale,new Vector3(1,0,1),Time.deltaTime*7.53f);
			}else if(stanje==3)
			{
				Linija2.transform.localScale=Vector3.MoveTowards(Linija2.transform.localScale,new Vector3(1,0,1),Time.deltaTime*6f);
			}
			else if(stanje==4)
			{
				Linija3.transform.localScale=Vector3.MoveTowards(Linija3.transform.localScale,new Vector3(1,0,1),Time.deltaTime*6.77f);
			}
			else if(stanje==5)
			{
				Linija4.transform.localScale=Vector3.MoveTowards(Linija4.transform.localScale,new Vector3(1,0,1),Time.deltaTime*7.53f);
			}else if(stanje==6)
			{
				Linija5.transform.localScale=Vector3.MoveTowards(Linija5.transform.localScale,new Vector3(1,0,1),Time.deltaTime*6f);
			}else if(stanje==7)
			{
				Linija6.transform.localScale=Vector3.MoveTowards(Linija6.transform.localScale,new Vector3(1,0,1),Time.deltaTime*7.53f);
			}else if(stanje==8)
			{
				Linija7.transform.localScale=Vector3.MoveTowards(Linija7.transform.localScale,new Vector3(1,0,1),Time.deltaTime*7f);
			}else if(stanje==9)
			{
			}										
	}
	
}
