using UnityEngine;
using System.Collections;

/// <summary>
/// Emits one particle from par1, then one from par2 0.67 s later, then waits 5 s before the next
/// pair can start.
/// </summary>
public class testParticli : MonoBehaviour {



	public ParticleSystem par1;
	public ParticleSystem par2;

	bool moze=true;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// moze is cleared inside pusti, so only one coroutine runs at a time instead of one per
		// frame.
		if(moze)
			StartCoroutine(pusti());
	}

	IEnumerator pusti(){
		moze=false;
		par1.Emit(1);
		yield return new WaitForSeconds(0.67f);
		par2.Emit(1);
		yield return new WaitForSeconds(5);

		moze=true;
	}
}
