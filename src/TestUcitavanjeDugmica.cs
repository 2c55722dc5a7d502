using UnityEngine;

public class TestUcitavanjeDugmica : MonoBehaviour {



	public Transform[] Dugmici;

	// Use this for initialization
	void Start () {

		for(int i=0;i<Dugmici.Length;i++){
			// Each button is placed from saved "Sirina"/"Visina" values keyed by its name; missing
			// keys give 0.
			Dugmici[i].localPosition=new Vector3(PlayerPrefs.GetFloat("Sirina"+Dugmici[i].name),PlayerPrefs.GetFloat("Visina"+Dugmici[i].name),0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
