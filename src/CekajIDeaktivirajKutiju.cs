/*
 * Each time the object is enabled, it waits VremeZaKojeJeKutijaAktivna seconds, plays the
 * "trepkanje" animation, waits VremeTrepkanja seconds more, then deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class CekajIDeaktivirajKutiju : MonoBehaviour {
	private float VremeZaKojeJeKutijaAktivna = 5f;
	private float VremeTrepkanja = 5f;
	void OnEnable(){
			StartCoroutine(Korutina());
	}
	 IEnumerator Korutina(){
			yield return new WaitForSeconds(VremeZaKojeJeKutijaAktivna);
			this.gameObject.animation.Play("trepkanje");
			yield return new WaitForSeconds(VremeTrepkanja);
			gameObject.SetActive(false);
	}
}
