/*
 * Hides this dialog on Escape, or by itself five seconds after each enable through the coroutine
 * that OnEnable starts.
 */
using UnityEngine;
using System.Collections;

public class EkranNemaVideoOglasa : MonoBehaviour {

	void OnEnable() {
		StartCoroutine(UgasiZa5Sekundi());
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
	    {
			gameObject.SetActive(false);
	    }
	}
	
	IEnumerator UgasiZa5Sekundi()
	{
		yield return new WaitForSeconds(5.0f);
		gameObject.SetActive(false);
	}
}
