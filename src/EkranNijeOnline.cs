/*
 * Hides this dialog on Escape, on a matching press and release of its OK or close button, or five
 * seconds after each enable.
 */
using UnityEngine;
using System.Collections;

public class EkranNijeOnline : MonoBehaviour {	
	
	private string rez;
	
	void OnEnable()
	{
		StartCoroutine(UgasiZa5Sekundi());
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
	    {
			gameObject.SetActive(false);
	    }
		// A press records the button under it; a release over the same button counts.
		if(Input.GetMouseButtonDown(0))
			rez = RaycastFunct(Input.mousePosition);
		// A release after a press on empty space does nothing, because rez is then empty.
		if(Input.GetMouseButtonUp(0) && rez != string.Empty)
	    {
	        string rez2 = RaycastFunct(Input.mousePosition);
	
	        if(rez == rez2)
	        {
	            if (rez2 == "OKEkranNijeOnline")
	            {
	                gameObject.SetActive(false);
	            }
				if (rez2 == "UgasiDijalogEkranNijeOnline")
	            {
					gameObject.SetActive(false);
	            }
				
	        }
	    }
	}
	string RaycastFunct(Vector3 tach)
	{
	    RaycastHit hit;
	    Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
	    // This ray reaches 70 units, while the other screens' raycasts stop at 30.
	    if (Physics.Raycast(ray, out hit, 70))
	    {
	        return hit.transform.name;
	    }
	    return string.Empty;
	}
	
	IEnumerator UgasiZa5Sekundi()
	{
		yield return new WaitForSeconds(5.0f);
		gameObject.SetActive(false);
	}
}
