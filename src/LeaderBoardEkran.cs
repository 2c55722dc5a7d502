/*
 * A leaderboard panel using the same press-then-release raycast clicks as the other panels. Escape
 * or "BackDugme" reactivates Ekran1 and hides this panel. "LogInDugme" sends "UlogujSeNaGoogle"
 * straight to KomunikacijaGame, which here comes only from the Inspector. The LogovaoSeNaGoogle
 * method performs the same swap back to Ekran1.
 */
using UnityEngine;
using System.Collections;

public class LeaderBoardEkran : MonoBehaviour 
{
	public GameObject ZvukGame;
	public GameObject Ekran1;
	public GameObject KomunikacijaGame;
	/// <summary>
	/// Holds the press-time hit name, compared against the hit at release.
	/// </summary>
	string rez;
	void Start () 
	{
		
	}
	
	void Update () 
	{
		//Ukoliko se pusti ESC, vracamo se na prvi ekran
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Ekran1.SetActive(true);
			this.gameObject.SetActive(false);	
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)
				AnimateButton(GameObject.Find(rez),1);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),2);
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					if(rez1 == "BackDugme")
					{
						Ekran1.SetActive(true);
						this.gameObject.SetActive(false);	
					}
					else if(rez1  == "LogInDugme")
					{
						// The message is sent directly, not through a coroutine.
						KomunikacijaGame.SendMessage("UlogujSeNaGoogle");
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
			// Plays the scale-up clip backwards from its end, undoing the press animation.
			btn.animation["DugmeScaleUp"].speed = -1f;
			btn.animation["DugmeScaleUp"].normalizedTime = 1f;
			btn.animation.Play("DugmeScaleUp");
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward *4.71f);
		
		// Casts up to 30 units from the main camera; the first hit's name is returned, or empty if
		// nothing is hit.
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	public void LogovaoSeNaGoogle()
	{
		Ekran1.SetActive(true);
		this.gameObject.SetActive(false);	
	}
	
	/// <summary>
	/// Sends "LeaderBoard" to KomunikacijaGame, then yields a single frame.
	/// </summary>
	IEnumerator GoogleLeaderboard()
	{
		KomunikacijaGame.SendMessage("LeaderBoard");
		yield return null;
	}
}
