using UnityEngine;

public class MenjanjeOruzjaHud : MonoBehaviour {
	public GameObject[] OruzjaHUD;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Activates only the entry at index p; if p is out of range, every entry is hidden.
	/// </summary>
	public void PromeniKutiju(int p){
        for (int i = 0; i < OruzjaHUD.Length; i++) {
            if (p == i) {
                OruzjaHUD[i].SetActive(true);
            } else {
                OruzjaHUD[i].SetActive(false);
            }
        }
	}
}
