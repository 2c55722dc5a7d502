/*
 * Slides the background toward 0.7 of the player's x, clamped to ±52, at most 0.25 units a frame
 * while the player is alive.
 */
using UnityEngine;

public class PozadinaParalax : MonoBehaviour 
{
	public Transform Igrac;
	
	void Start () 
	{
	}

	void Update () 
	{
		if(Prati.ziiivje)
		transform.position = Vector3.MoveTowards(transform.position,new Vector3(Mathf.Clamp(Igrac.position.x*0.7f,-52,52),transform.position.y,transform.position.z),0.25f);
	}
}
