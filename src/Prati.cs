/*
 * Follows the player with the camera and pins the HUD button groups to the screen edges. Start
 * computes the horizontal bounds, and PodesiHud hides Vrata after a second and messages
 * Komunikacija. Each frame, Update lerps 20% toward a point ahead of the player's facing, stopping
 * when ziiivje is false.
 */
using UnityEngine;
using System.Collections;

public class Prati : MonoBehaviour {

	//***ovo prati lika dok davatiClick a ne dok animacija
	public static bool ziiivje = true;
	public GameObject Vrata;
	public GameObject HealthCeo;
	
	public GameObject DugmiciSveDesno;
	public GameObject DugmiciSveLevo;
    public GameObject ExperienceCeo;
    public GameObject MunicijaCeo;
	public GameObject Igrac;
	public float razdaljina = 5;
	private float granicaLevo;
	private float granicaDesno;
	
	void Start () 
	{
		StartCoroutine(PodesiHud());		
		// This is 20 times the aspect ratio; at 16:9 it is about 35.6, giving bounds of about
		// ±86.2.
		float height = 2 * 10 * ((float)Screen.width / (float)Screen.height);
		granicaLevo = -104 + (height / 2f);
		granicaDesno = 104 - (height / 2f);
		
		// Reset on scene start, since the player's death sets this static flag to false.
		ziiivje = true;
	}
	
	IEnumerator PodesiHud()
	{
		DugmiciSveLevo.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x,DugmiciSveLevo.transform.position.y,DugmiciSveLevo.transform.position.z);          
		DugmiciSveDesno.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x,DugmiciSveDesno.transform.position.y,DugmiciSveDesno.transform.position.z);          
		yield return new WaitForSeconds(1);
		Vrata.SetActive(false);
		GameObject.Find("Komunikacija").SendMessage("ObustaviReklame");
	}
		
	void Update () 
	{
		if(ziiivje)
		{
			// The quaternion's y is 0 when facing right and 1 after Euler(0,180,0), so the camera
			// leads by razdaljina on the facing side.
			if(Igrac.transform.rotation.y==0)
			transform.position = Vector3.Lerp(transform.position, new Vector3(Mathf.Clamp(Igrac.transform.position.x+razdaljina,granicaLevo,granicaDesno),transform.position.y,transform.position.z), 0.2F);
			else transform.position = Vector3.Lerp(transform.position, new Vector3(Mathf.Clamp(Igrac.transform.position.x-razdaljina,granicaLevo,granicaDesno),transform.position.y,transform.position.z), 0.2F);
		}
	}
	
	public void Tresiiiii(){
		// Shakes through the parent's animation, so the follow position set here stays separate.
		transform.parent.transform.animation.Play("ShakeCam");
	}
}
