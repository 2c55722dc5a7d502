/*
 * Shows a share prompt, centred on the camera's x, and routes each choice to the pass or fail
 * screen. A button counts only if the mouse is pressed and released over the same object, matched
 * by the name RaycastFunct returns. Press plays a sound and a scale-up animation, and release
 * plays the animation backward. TweetDugme also sends Tweet to the object named Komunikacija and
 * stores the "tvitovano" key. Each choice then shows NijeProsaoEkran if
 * UmreoSkripta.PotvrdjenaSmrt is true, otherwise ProsaoEkran, and hides this screen.
 */
using UnityEngine;
using System.Collections;

public class TweetEkran : MonoBehaviour
{
	public GameObject ZvukGame;
	GameObject KomunikacijaGame;
	string rez=string.Empty;
	public GameObject NijeProsaoEkran;
	public GameObject ProsaoEkran;

	// Use this for initialization
	void Start ()
	{
		this.gameObject.transform.position=new Vector3(Camera.main.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
		KomunikacijaGame = GameObject.Find("Komunikacija");

	}
	
	void Update ()
	{

		if (Input.GetMouseButtonDown (0)) 
		{

			rez = RaycastFunct (Input.mousePosition);
			if (rez != string.Empty) 
			{
				AnimateButton (GameObject.Find (rez), 1);
			}
		}

		// rez holds the name hit at press; a release over a different object matches no button, so
		// nothing happens.
		if(Input.GetMouseButtonUp(0) && rez!=string.Empty)
		{
			AnimateButton (GameObject.Find (rez), 2);
			string clickedbutton = RaycastFunct (Input.mousePosition);

			if (rez == clickedbutton) {
				if(clickedbutton=="TweetDugme")
				{
					StartCoroutine(Tweet());
				PlayerPrefs.SetString("tvitovano","a");

					if(UmreoSkripta.PotvrdjenaSmrt)
						NijeProsaoEkran.SetActive(true);
						else
				{
					ProsaoEkran.SetActive(true);

				}
				
				this.gameObject.SetActive(false);
				}

				if(clickedbutton=="NoTnxDugme")
				{
					if(UmreoSkripta.PotvrdjenaSmrt)
						NijeProsaoEkran.SetActive(true);
						else
				{
					ProsaoEkran.SetActive(true);
					
				}

				this.gameObject.SetActive(false);
				}

				if(clickedbutton=="xDugme")
				{
					if(UmreoSkripta.PotvrdjenaSmrt)
						NijeProsaoEkran.SetActive(true);
						else
				{
					ProsaoEkran.SetActive(true);
					
				}
					this.gameObject.SetActive(false);
				}
			}
		}
		
	
	
	}

	string RaycastFunct (Vector3 tach)
	{
		RaycastHit touch;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// Hits only within 70 units. The object's name is returned, and an empty string means
		// nothing was hit.
		if (Physics.Raycast(ray, out touch, 70)) 
		{
			return touch.transform.name;
		}
		return string.Empty;
	}

	void AnimateButton(GameObject btn, int Onoff)
	{
		// Objects named Zatamni get no sound or animation.
		if ((btn.name != "Zatamni")) {
			if(Onoff==1)
			{
				ZvukGame.SendMessage("PustiZvuk",1);
				btn.animation["DugmeScaleUp"].speed = 1;
				btn.animation.Play("DugmeScaleUp");
			}
			else
			{
				// Negative speed from normalizedTime 1 plays the scale-up backward from its end,
				// returning the button to its rest size.
				btn.animation["DugmeScaleUp"].speed = -1;
				btn.animation["DugmeScaleUp"].normalizedTime = 1;
				btn.animation.Play("DugmeScaleUp");
			}
		}
	}

	IEnumerator Tweet()
	{
		KomunikacijaGame.SendMessage("Tweet");

		yield return null;
	}


}
