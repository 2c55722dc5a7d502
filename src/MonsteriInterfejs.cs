/*
 * Loops five menu characters across the screen. Start puts each at a fixed starting x and starts
 * the walk clips on their child objects. Each Update frame moves every character a fixed step
 * toward its target x. A character that gets within 1 unit of its target stops and raises its
 * arrival flag. Only after all five flags are raised are all characters reset together to their
 * starting x. The steps are per frame, not scaled by time, so the walking speed follows the frame
 * rate.
 */
using UnityEngine;

public class MonsteriInterfejs : MonoBehaviour 
{
	public GameObject Jaje,dete;
	public GameObject Nek,NekDete;
	public GameObject Kraljica,KraljicaDete;
	public GameObject Oktropod,OktropodDete;
	public GameObject Osmooko,Osmookodete;

	/// <summary>
	/// Target x values: Nek stops at -23, and the others stop at -35.
	/// </summary>
	float ciljJaje,ciljNek,ciljKraljica,ciljOktropod,ciljOsmooko;
	public GameObject BrusCeo;
	Vector3 desno,levo;
	/// <summary>
	/// Each flag stays true once set; ProveriIVrati clears them all together.
	/// </summary>
	bool jajestiglo,nekstigo,kraljicastigla,oktropodstigo,osmookostiglo;
	int levodesno;
	void Start () 
	{
		// As an example, Jaje goes from 30.5 until it is within 1 of -35, which is 64.5 units. At
		// 0.011 per frame that takes about 5864 frames, roughly 98 seconds at 60 fps.
		ciljJaje= -35f;
		ciljNek= -23f;
		ciljKraljica = -35f;
		ciljOktropod= -35f;
		ciljOsmooko= -35f;
		
		Jaje.transform.position = new Vector3(30.5f,Jaje.transform.position.y,Jaje.transform.position.z);
		Nek.transform.position = new Vector3(38.5f,Nek.transform.position.y,Nek.transform.position.z);
		Kraljica.transform.position = new Vector3(24.5f,Kraljica.transform.position.y,Kraljica.transform.position.z);
		Oktropod.transform.position = new Vector3(27f,Oktropod.transform.position.y,Oktropod.transform.position.z);
		Osmooko.transform.position = new Vector3(38.5f,Osmooko.transform.position.y,Osmooko.transform.position.z);
		
		// Separate layers matter because Animation.Play stops other clips on the same layer. With
		// WalkNoge on layer 1 and WalkRuke on layer 2, the two clips run at the same time on dete.
		dete.animation["WalkNoge"].layer = 1;
		dete.animation["WalkRuke"].layer = 2;
		
		dete.animation["WalkNoge"].speed = 1f;
		dete.animation["WalkRuke"].speed = 1f;
		NekDete.animation["WalkNoge"].speed = 1f;
		// Per-character clip speeds; they are independent of the movement step sizes set in
		// Update.
		KraljicaDete.animation["WalkNoge"].speed = 0.8f;
		OktropodDete.animation["WalkNoge"].speed = 1.3f;
		Osmookodete.animation["walk"].speed = 1f;
		
		dete.animation.Play("WalkNoge");
		dete.animation.Play("WalkRuke");
		NekDete.animation.Play("WalkNoge");
		KraljicaDete.animation.Play("WalkNoge");
		OktropodDete.animation.Play("WalkNoge");
		Osmookodete.animation.Play("walk");
	}
	
	/// <summary>
	/// Repeats the layer, speed and Play setup on every enable. On first activation OnEnable runs
	/// before Start, so both apply it.
	/// </summary>
	void OnEnable()
	{
		dete.animation["WalkNoge"].layer = 1;
		dete.animation["WalkRuke"].layer = 2;
		
		dete.animation["WalkNoge"].speed = 1f;
		dete.animation["WalkRuke"].speed = 1f;
		NekDete.animation["WalkNoge"].speed = 1f;
		KraljicaDete.animation["WalkNoge"].speed = 0.8f;
		OktropodDete.animation["WalkNoge"].speed = 1.3f;
		Osmookodete.animation["walk"].speed = 1f;
		
		dete.animation.Play("WalkNoge");
		dete.animation.Play("WalkRuke");
		NekDete.animation.Play("WalkNoge");
		KraljicaDete.animation.Play("WalkNoge");
		OktropodDete.animation.Play("WalkNoge");
		Osmookodete.animation.Play("walk");
	}
	
	void Update () 
	{
		// The character moves only while it is more than 1 unit right of its target; MoveTowards
		// never overshoots the step.
		if(Jaje.transform.position.x - ciljJaje > 1f ){
		Jaje.transform.position = Vector3.MoveTowards(Jaje.transform.position,new Vector3(ciljJaje,Jaje.transform.position.y,Jaje.transform.position.z),0.011f);
	}else
		{
			// This keeps firing every frame after arrival, so the character waits in place while
			// its flag stays set.
			VratiJaje();
		}
		if(Nek.transform.position.x - ciljNek >1f){
		Nek.transform.position = Vector3.MoveTowards(Nek.transform.position,new Vector3(ciljNek,Nek.transform.position.y,Nek.transform.position.z),0.010f);
		}else{
			
			VratiNek();
		}
		if(Kraljica.transform.position.x - ciljKraljica >1f){
		Kraljica.transform.position = Vector3.MoveTowards(Kraljica.transform.position,new Vector3(ciljKraljica,Kraljica.transform.position.y,Kraljica.transform.position.z),0.013f);
		}else{
			
			VratiKraljicu();
		}
		if(Oktropod.transform.position.x - ciljOktropod >1f){
		Oktropod.transform.position = Vector3.MoveTowards(Oktropod.transform.position,new Vector3(ciljOktropod,Oktropod.transform.position.y,Oktropod.transform.position.z),0.012f);
		}else{
			VratiOktropod();
		}
		if(Osmooko.transform.position.x - ciljOsmooko >1f){
		Osmooko.transform.position = Vector3.MoveTowards(Osmooko.transform.position,new Vector3(ciljOsmooko,Osmooko.transform.position.y,Osmooko.transform.position.z),0.012f);
		}else{
			VratiOsmooko();
		}
	}
	
	void VratiJaje()
	{
		jajestiglo = true;
		ProveriIVrati();
	}
	
	void VratiNek()
	{
		nekstigo = true;
		ProveriIVrati();
	}
	
	void VratiKraljicu()
	{
		kraljicastigla = true;
		ProveriIVrati();
	}
	
	void VratiOktropod()
	{
		oktropodstigo = true;
		ProveriIVrati();
	}
	
	void VratiOsmooko()
	{
		osmookostiglo = true;
		ProveriIVrati();
	}
	void ProveriIVrati()
	{
		// Reset waits for the slowest character. Nek needs 60.5/0.010 = 6050 frames, while
		// Kraljica needs only 58.5/0.013 = 4500 frames.
		if(osmookostiglo && oktropodstigo && kraljicastigla && nekstigo && jajestiglo)
		{
			osmookostiglo = false;
			oktropodstigo = false;
			kraljicastigla = false;
			nekstigo = false;
			jajestiglo = false;
			// Uses the same start x values as Start; y and z are kept.
			Jaje.transform.position = new Vector3(30.5f,Jaje.transform.position.y,Jaje.transform.position.z);
			Nek.transform.position = new Vector3(38.5f,Nek.transform.position.y,Nek.transform.position.z);
			Kraljica.transform.position = new Vector3(24.5f,Kraljica.transform.position.y,Kraljica.transform.position.z);
			Oktropod.transform.position = new Vector3(27f,Oktropod.transform.position.y,Oktropod.transform.position.z);
			Osmooko.transform.position = new Vector3(38.5f,Osmooko.transform.position.y,Osmooko.transform.position.z);
		}
		
	}
	
	void VratiIh()
	{
		
	}
}
