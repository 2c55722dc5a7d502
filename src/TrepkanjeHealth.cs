/*
 * While the object is active, loops forever showing its children one at a time, stepping forward
 * through them and then back, with 0.06 seconds per step; deactivating the GameObject stops the
 * coroutine and OnEnable restarts the sweep.
 */
using UnityEngine;
using System.Collections;

public class TrepkanjeHealth : MonoBehaviour {

	
	// Use this for initialization
	void OnEnable () {
		StartCoroutine(Trepkaj());
	
	}

	IEnumerator Trepkaj ()
	{
		// Needs at least one child, since the last-child lookup runs on every pass.
		while(true){

			for(int brojac=0;brojac<this.gameObject.transform.childCount;brojac++){

				if(brojac!=0)
					this.gameObject.transform.GetChild(brojac-1).gameObject.SetActive(false);

				this.gameObject.transform.GetChild(brojac).gameObject.SetActive(true);
				yield return new WaitForSeconds(0.06f);
			}

			this.gameObject.transform.GetChild(this.gameObject.transform.childCount-1).gameObject.SetActive(false);

			for(int brojac=this.gameObject.transform.childCount-1;brojac>0;brojac--){


				this.gameObject.transform.GetChild(brojac).gameObject.SetActive(false);
				this.gameObject.transform.GetChild(brojac-1).gameObject.SetActive(true);
				yield return new WaitForSeconds(0.06f);
			}
		}
	}
}
