/*
 * Controls a walking enemy that approaches the player object found as BrusCeo and turns to face it
 * after a short pause. At close range it emits Laser particles and deals 6 damage at once.
 * LateUpdate gates movement, turning, attacking and resuming on boolean flags that the turn,
 * stagger and cooldown coroutines close and reopen. Hits push the body back. The first non-lethal
 * hit that drops health below 6 shows KrvaviDeo, and any other non-lethal hit pauses the enemy
 * briefly. Death reports 2 to the parent's TestSkriptaZaKraj and shows a splat, then parks the
 * body, resets flags and facing, and deactivates it, under a fixed holder when the stored nivo is
 * 12.
 */
using UnityEngine;
using System;
using System.Collections;

public class NekSkripta1 : MonoBehaviour
{
	
	public int Health;
	public ParticleSystem Laser;
	public GameObject Splat;
	private bool Napukao;
	public GameObject KrvaviDeo;
	private int startniHealth;
	
	public GameObject dete;
	
	private Transform Igrac;
	public Transform[] Delovi;
	private Vector3[] Pozicije;
	private Vector3[] PozicijeKontra;
	public bool OkrenutDesno;
	public bool OkrenutLevo = true;
	public bool dozvoljennapad = true;
	public bool dozvoljennapad2 = true;
	public float AttackRate = 1f;
	public bool dozvoljennastavak;
	public bool dozvoljenokretnadesno = true;
	public bool dozvoljenokretnalevo = true;
	private float pauzazaokret = 0.5f;
	private bool stajanje;
	private float range = 5f;
	private bool krecise = true;
	private bool krecise2 = true;
	private float brzina = 2;
	private bool nekidogadjaj;
	private float vremedogadjaja1 = 10f;
	
	private bool nijeUmro = true;
	private bool endless;
	private GameObject TatkoZaEndless;

	void Start ()
	{
		startniHealth = Health;

		int nivo = PlayerPrefs.GetInt("nivo");
		if(nivo == 12){
			endless = true;
			TatkoZaEndless = GameObject.Find("TatkoZaEndless02nek");
		}

		brzina = UnityEngine.Random.Range(1.5f, 2.5f);
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];
		for(int i = 0; i < Delovi.Length; i++) {	Pozicije[i] = Delovi[i].localPosition;
			// Negating z cancels the z flip of the 180 degree yaw used when facing right, so each
			// part keeps its world z offset.
			PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x,Delovi[i].localPosition.y,-Delovi[i].localPosition.z);
		}		
		
		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
		dete.animation["WalkNoge"].layer = 1;
		// Walk speed brzina/2 gives 0.75 to 1.25 for the random 1.5 to 2.5 speed.
		dete.animation["WalkNoge"].speed = brzina/2;;

		KreniAnimacije();
	}

	void LateUpdate()
	{
		if (krecise && krecise2) {
			transform.Translate(new Vector3 (-Time.deltaTime * brzina, 0f, 0f));
		}
		else if(stajanje){
		}

		// The 0.5 margin, together with clearing the old facing flag before the pause, keeps a
		// turn from firing again every frame.
		if (transform.position.x < Igrac.position.x - 0.5f && OkrenutLevo && krecise2) {
			OkreniSeDesno();
		}
		else if(transform.position.x > Igrac.position.x + 0.5f && OkrenutDesno && krecise2){
			OkreniSeLevo();
		}
		// At exactly range away neither branch runs. After a strike, dozvoljennastavak lets
		// walking restart once the player leaves range.
		if (Mathf.Abs(transform.position.x - Igrac.position.x) < range  && dozvoljennapad && dozvoljennapad2 && krecise2){
			Napadni();
		}
		else if(Mathf.Abs(transform.position.x - Igrac.position.x) > range  && dozvoljennastavak && krecise2){
			Nastavi();
		}
		if(nekidogadjaj){
		}


	}
	
	public void SetujSpoljaNekiDogadjaj(){
		nekidogadjaj = true;
	}

	
	void UradiNesto(){
		StartCoroutine(Nesto());
	}
	IEnumerator Nesto(){
		nekidogadjaj = false;
		yield return new WaitForSeconds(vremedogadjaja1);
		nekidogadjaj = true;
	}

	private void Nastavi(){
		dozvoljennastavak  = false;
		dozvoljennapad = true;
		krecise = true;
		KreniAnimacije();
	}
	
	
	void OkreniSeDesno(){
		OkrenutLevo = false;
		if(dozvoljenokretnadesno){
			StartCoroutine(CekajIOkreniDesno());
		}
	}
	IEnumerator CekajIOkreniDesno() {
		dozvoljennastavak = false;
		dozvoljennapad = false;
		krecise = false;
		StaniAnimacije();
		yield return new WaitForSeconds(pauzazaokret);
		KreniDesno();
	}

	void KreniDesno(){
		OkrenutDesno = true;
		gameObject.transform.rotation = Quaternion.Euler(0, 180,0);
		for(int i = 0; i < Delovi.Length; i++) {	Delovi[i].localPosition = PozicijeKontra[i]; }
		StartCoroutine(Korakni1());
	}

	void OkreniSeLevo(){
		OkrenutDesno = false;
		if(dozvoljenokretnalevo){
			StartCoroutine(CekajIOkreniLevo());
		}
	}
	IEnumerator CekajIOkreniLevo() {
		dozvoljennastavak = false;
		dozvoljennapad = false;
		krecise = false;
		StaniAnimacije();
		yield return new WaitForSeconds(pauzazaokret);			
		KreniLevo();
	}
	
	void KreniLevo(){
		OkrenutLevo = true;
		gameObject.transform.rotation = Quaternion.Euler(0, 0,0);
		for(int i = 0; i < Delovi.Length; i++) {	Delovi[i].localPosition = Pozicije[i]; }
		StartCoroutine(Korakni1());
	}

	void Napadni(){
		StartCoroutine(CekajPonovniAttack());
		// Two calls of 5 emit 10 particles in one frame. The damage lands at once, gated only by
		// the LateUpdate checks.
		Laser.Emit(5);
		Laser.Emit(5);
		dozvoljennastavak  = true;
		krecise = false;
		StaniAnimacije();
		Igrac.GetComponent<PomerajBrusa>().Damage(6);
	}
	IEnumerator CekajPonovniAttack() {
		dozvoljennapad2 = false;
		yield return new WaitForSeconds(AttackRate);			
		dozvoljennapad2 = true;
	}
	
	void KreniAnimacije() {
		dete.animation.Play("WalkNoge");
	}
	
	void StaniAnimacije() {
		dete.animation.Stop("WalkNoge");
	}
	
	/// <summary>
	/// krecise stays false here; walking restarts only when LateUpdate calls Nastavi after the 0.3
	/// s wait.
	/// </summary>
	IEnumerator Korakni1() {
		dete.animation.Play("WalkNoge");
		yield return new WaitForSeconds(0.3f);
		dozvoljennapad = true;
		dozvoljennastavak  = true;
	}
	
	public void Damage(Vector2 poruka)
	{
		int steta = (int)poruka.x;
		// Local +x is opposite the walking direction, so each hit pushes the body 2 units back
		// whichever way it faces.
		gameObject.transform.Translate(2f,0f,0f);
		Health = Health - steta;
		if (Health <= 0 && nijeUmro) { 
			nijeUmro = false;	
			StartCoroutine(Umirem()); 
		}
		else if (Health <= 0 && !nijeUmro) {
		}
		else if(Health < 6 && !Napukao){
			// The threshold is fixed, not scaled by starting health. Any non-lethal hit that
			// leaves 5 or less shows KrvaviDeo once, without the stagger.
			Napukao = true;
			KrvaviDeo.SetActive(true);		
		}else if(nijeUmro){
			StartCoroutine(CekajINastavi());
		}
	}
	void OnEnable () {
		KreniAnimacije();
	}
	IEnumerator Umirem() {
		StaniAnimacije();
		Transform tata = gameObject.transform.parent;
		gameObject.transform.parent = null;
		// tata must exist and carry TestSkriptaZaKraj.
		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(2);
		krecise2 = false;
		Splat.SetActive(true);
		yield return new WaitForSeconds(.2f);
		transform.position = new Vector3(1000,transform.position.y,transform.position.z);
		for(int j = 0; j < Delovi.Length; j++) {
			Delovi[j].gameObject.SetActive(true);
		}
		Splat.SetActive(false);					
		KrvaviDeo.SetActive(false);
		if(endless){
			gameObject.transform.parent = TatkoZaEndless.transform;
		}
		// Deactivation stops running coroutines, which is why the cooldown flag is reset below.
		// These resets still run because no yield follows.
		gameObject.SetActive(false);
		Napukao = false;
		Health = startniHealth;
		krecise = true;
		dozvoljennapad = true;
		dozvoljennapad2 = true;
		// A turn cut short by the death leaves both facing flags off; they follow the body again.
		OkrenutDesno = transform.rotation.y != 0;
		// transform.rotation.y in the line above is the quaternion's y component, not an angle. It
		// is 0 at Euler(0,0,0) and 1 at Euler(0,180,0), so the facing flags follow the body's
		// actual yaw.
		OkrenutLevo = !OkrenutDesno;
		krecise2 = true;
		nijeUmro = true;
		
	}
	
	/// <summary>
	/// Stagger: stops walking and attacks for pauzazaokret, then resumes only if the enemy is still
	/// alive.
	/// </summary>
	IEnumerator CekajINastavi() {
		dozvoljennastavak = false;
		dozvoljennapad = false;
		krecise = false;
		StaniAnimacije();
		yield return new WaitForSeconds(pauzazaokret);	
		if (nijeUmro) {
			Nastavi();
		}
	}

}
