using UnityEngine;

/// <summary>
/// Escape simply hides this dialog.
/// </summary>
public class EkranGledajVideoDaDobijesZivot : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
	    {
			gameObject.SetActive(false);
	    }
	}
}
