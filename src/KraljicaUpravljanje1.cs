/*
 * Drives a walking enemy that approaches the player object found as BrusCeo and turns to face it
 * after a pause. At close range it deals 5 damage at once while NapadKraljice swaps arm objects
 * and fires the Laser particle system. Each frame LateUpdate checks boolean gates, and turn,
 * stagger and cooldown coroutines close, wait and reopen them. Each non-killing hit pushes the
 * body back and pauses it. Death reports 11 to the parent's TestSkriptaZaKraj and shows a splat,
 * then parks the body at x 1000, resets it and deactivates it, under a fixed holder when the
 * stored nivo is 12.
 */
using UnityEngine;
using System;
using System.Collections;

public class KraljicaUpravljanje1 : MonoBehaviour
{

	public int Health;
	public GameObject RukaZ1;
	public GameObject RukaZ2;
	public GameObject RukaO1;
	public GameObject RukaO2;
	public ParticleSystem Laser;
	public GameObject dete;	
	public GameObject Splat;
	private int startniHealth;
	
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
			TatkoZaEndless = GameObject.Find("TatkoZaEndless11kraljica");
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
		// Unlike the other enemies the resume check ignores krecise2; a dying enemy does not attack.
		if (Mathf.Abs(transform.position.x - Igrac.position.x) < range  && dozvoljennapad && dozvoljennapad2 && krecise2){
			Napadni();
		}
		else if(Mathf.Abs(transform.position.x - Igrac.position.x) > range  && dozvoljennastavak){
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

	/// <summary>
	/// dozvoljennapad stays set, so the next strike waits only on the AttackRate cooldown held in
	/// dozvoljennapad2. Damage applies at once, not after a delay.
	/// </summary>
	void Napadni(){
		StartCoroutine(CekajPonovniAttack());
		StartCoroutine(NapadKraljice());
		dozvoljennastavak  = true;
		krecise = false;
		StaniAnimacije();
		Igrac.GetComponent<PomerajBrusa>().Damage(5);
	}
	/// <summary>
	/// The swap lasts about 0.7 s: three particles 0.1 s apart, then 0.5 s before the RukaZ pair
	/// returns. That is shorter than the default AttackRate of 1.
	/// </summary>
	IEnumerator NapadKraljice(){
		RukaZ1.SetActive(false);
		RukaZ2.SetActive(false);
		RukaO1.SetActive(true);
		RukaO2.SetActive(true);
		Laser.Emit(1);
		yield return new WaitForSeconds(0.1f);
		Laser.Emit(1);
		yield return new WaitForSeconds(0.1f);
		Laser.Emit(1);
		yield return new WaitForSeconds(0.5f);
		RukaZ1.SetActive(true);
		RukaZ2.SetActive(true);
		RukaO1.SetActive(false);
		RukaO2.SetActive(false);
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
		}else{
			// Every non-killing hit staggers, including hits during the death sequence. In that
			// case CekajINastavi skips Nastavi because nijeUmro is false.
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
		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(11);
		krecise2 = false;
		Splat.SetActive(true);
		yield return new WaitForSeconds(.8f);
		transform.position = new Vector3(1000,transform.position.y,transform.position.z);
		if(endless){
			gameObject.transform.parent = TatkoZaEndless.transform;
		}
		// Deactivation also stops a running cooldown, which is why dozvoljennapad2 is reset below.
		// These resets still run because no yield follows.
		gameObject.SetActive(false);
		Health = startniHealth;
		krecise = true;
		dozvoljennapad = true;
		dozvoljennapad2 = true;
		krecise2 = true;
		nijeUmro = true;

	}
	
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
