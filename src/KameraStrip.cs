/*
 * Runs a tap-through comic strip scene. A press raycasts from the main camera and stores the hit
 * object's name, and the release acts only if it hits the same object. "DugmeSkip" loads level 2
 * at once, while "Ostalo" steps the Slike animation forward and hides tekst1.
 */
using UnityEngine;
using System.Collections;

public class KameraStrip : MonoBehaviour {
	
	public GameObject Slike;
	public GameObject tekst1;
	public GameObject SkipDugme;
	string rez;
	/// <summary>
	/// Advanced before each play, so taps play Anim2 through Anim8; the next tap makes it 9, which
	/// stops the strip and loads level 2.
	/// </summary>
	private int stanje = 1;
	
	void Start () {
		SkipDugme.renderer.material.color = new Color(1,1,1,0.6f);
		// Puts the skip button's parent 1.2 world units right of the screen's left edge.
		SkipDugme.transform.parent.gameObject.transform.position = 
			new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x + 1.2f,6.45f,-20f);                   
		tekst1.transform.localPosition = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0f,0f)).x + 24f,-1.38f,10);
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)
				AnimateButton(GameObject.Find(rez),1);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// If the press hit nothing, rez is empty and the release is ignored.
			if(rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),2);
				string tr = RaycastFunct(Input.mousePosition);
				if(rez == tr)
				{
					if(tr == "DugmeSkip")
					{
						SkipDugme.renderer.material.color = new Color(1,1,1,1);
						Application.LoadLevel(2);
					}
					else if(tr == "Ostalo")
					{
						PustiAnimaciju();
						tekst1.SetActive(false);
					}
				}
			}
		}
	}
	
	void PustiAnimaciju()
	{	
		stanje++;
		if(stanje < 9)
		{
			Slike.animation.Play("Anim" + stanje);	
		}
		else
		{
			Slike.animation.Stop();
			Application.LoadLevel(2);
		}
	}
	
	void AnimateButton(GameObject btn,int Onoff)
	{
		if(Onoff == 1 && btn.name.Contains("Dugme"))
		{
			btn.animation["DugmeScaleUp"].speed = 1;
		    btn.animation.Play("DugmeScaleUp");
		}
		else if (Onoff == 2 && btn.name.Contains("Dugme"))
		{
			// Speed -1 starting from normalizedTime 1 plays the scale-up clip backward, shrinking
			// the button back.
			btn.animation["DugmeScaleUp"].speed = -1;
			btn.animation["DugmeScaleUp"].normalizedTime = 1;
			btn.animation.Play("DugmeScaleUp");
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit,30))
		{
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
	
	public void PromeniNesto()
	{
		// Started by name, so the coroutine must keep the name Nesto; it waits one second before
		// playing "KameraStrip".
		StartCoroutine("Nesto");
	}
	
	IEnumerator Nesto()
	{
		yield return new WaitForSeconds(1);
		gameObject.animation.Play("KameraStrip");
	}
	
}
