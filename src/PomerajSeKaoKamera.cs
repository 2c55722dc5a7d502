using UnityEngine;

/// <summary>
/// Scales this object by the orthographic size so it grows and shrinks with the camera zoom.
/// </summary>
public class PomerajSeKaoKamera : MonoBehaviour {

	public Camera Kamera;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame so a zoom change shows up on the next frame; z stays 1.
		this.transform.localScale = new Vector3(Kamera.orthographicSize,Kamera.orthographicSize,1);
	}
	
	void FixedUpdate () {
	}
}
