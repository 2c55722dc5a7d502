/*
 * Drives one enemy that walks along its local x toward the object named BrusCeo, flips to face it,
 * and within 5 units plays one of three attack clips on a cooldown. LateUpdate reads the player's
 * x each frame and starts coroutines that close the movement and attack gates, wait, then reopen
 * them. Damage subtracts the hit, emits blood and staggers, or on the first lethal hit runs
 * Umirem. Umirem detaches from the parent, reports to it, hides the parts behind a particle burst,
 * then parks, resets and deactivates the object for reuse.
 */
using UnityEngine;
using System.Collections;

public class CetvororukiUpravljanje : MonoBehaviour {

	public int Health;
	
	private int startniHealth;
	
	public ParticleSystem SplatKrv;
	
	public GameObject zParcici;
	
	public ParticleSystem Laser;
	
	public GameObject dete; 
	
	private Transform Igrac;
	
	public Transform[] Delovi;
	
	private Vector3[] Pozicije;
	private Vector3[] PozicijeKontra;
	
	public bool OkrenutLevo = true;
	public bool OkrenutDesno;
	
	public bool dozvoljennastavak;
	public bool dozvoljennapad = true;
	public bool dozvoljennapad2 = true;
	
	public float AttackRate = 0.8f;
	
	public bool dozvoljenokretnadesno = true;
	public bool dozvoljenokretnalevo = true;
	
	private	bool stajanje;
	private bool nijeUmro = true;
	private bool nekidogadjaj;
	
	private float pauzazaokret = 0.5f;
	private float range = 5f;
	private bool krecise = true;
	private bool krecise2 = true;
	private bool endless;
	
	private float brzina = 2.0f; //brzina leve-desno dece
	
	private float vremedogadjaja1 = 10.0f;
	
	private GameObject TatkoZaEndless;

	
	void Start () {
		
		startniHealth = Health;
		
		int Level = PlayerPrefs.GetInt("nivo"); //inicijalizacija nivoa
		
		if (Level == 12) {
			
			endless = true;
			TatkoZaEndless = GameObject.Find("TatkoZaEndless06cetvororuki");
		}
		
		// Rolled between 2.2 and 3.0 units per second; the walk clip runs at 0.9 times it, so a
		// roll of 2.5 gives clip speed 2.25.
		brzina = Random.Range(2.2f, 3.0f);
		
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];
		
		for(int i=0; i<Delovi.Length; i++) {
			
			Pozicije[i] = Delovi[i].localPosition;
			// Only local z is negated, so a part at z 0.3 is stored at -0.3 and used while the
			// object is yawed 180 degrees.
			PozicijeKontra[i] = new Vector3( Delovi[i].localPosition.x, Delovi[i].localPosition.y, -Delovi[i].localPosition.z );
		}
		
		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>(); //dodela igraca promenljivoj
		
		dete.animation["WalkNoge"].layer = 1;
		dete.animation["WalkNoge"].speed = brzina * 0.9f;
		
		KreniAnimacije();
	}

	
	void LateUpdate () {
		
		if( (krecise) && (krecise2) ) { //kretanje
			
			// Negative local x follows the current yaw, so the same line walks left at rotation 0
			// and right at rotation 180.
			transform.Translate(new Vector3( -Time.deltaTime * brzina, 0, 0) );
		}
		else if(stajanje) {
			
		}
		
		// Turns need the player more than 0.5 units past the enemy's x, and the facing flag is
		// cleared at once so the next frame can't start the same turn again.
		if( (transform.position.x < (Igrac.position.x - 0.5f)) && (OkrenutLevo) && (krecise2) ) {//okreni se desno
			
			OkreniSeDesno();
		}
		else if( (transform.position.x > (Igrac.position.x + 0.5f)) && (OkrenutDesno) && (krecise2) ) {//okreni se levo
			
			OkreniSeLevo();
		}
		
		// Attacks need the cooldown gate dozvoljennapad2 and the turn or stagger gate
		// dozvoljennapad both open.
		if( (Mathf.Abs(transform.position.x - Igrac.position.x) < range) && ( dozvoljennapad) && (dozvoljennapad2) && (krecise2) ) { //napadni
			
			Napadni();
		}
		else if( (Mathf.Abs(transform.position.x - Igrac.position.x) > range) && (dozvoljennastavak) && (krecise2) ) { //nastavi
			
			Nastavi();
		}
		
		if(nekidogadjaj) {
			
		}
	}
	
	public void SetujSpoljaNekiDogadjaj() {
		
		nekidogadjaj = true;
	}
	
	void UradiNesto() { //povremeno pozovi
		
		StartCoroutine( Nesto() );
	}
	
	IEnumerator Nesto() {
		
		nekidogadjaj = false;
		
		yield return new WaitForSeconds(vremedogadjaja1);
		
		nekidogadjaj = true;
	}
	
	void Nastavi() {
		
		dozvoljennastavak = false;
		dozvoljennapad = true;
		
		krecise = true;
		KreniAnimacije();
	}
	
	void OkreniSeDesno() { //levo > desno
		
		OkrenutLevo = false;
		
		if(dozvoljenokretnadesno) {
			
			StartCoroutine( CekajIOkreniDesno() );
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
	
	void KreniDesno() {
		
		OkrenutDesno = true;
		
		transform.gameObject.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
		
		for(int i=0; i<Delovi.Length; i++) {
			
			Delovi[i].localPosition = PozicijeKontra[i];
		}
		
		// Attack and resume stay closed for another 0.3 s after the flip.
		StartCoroutine( Korakni1() );
	}
	
	void OkreniSeLevo() { //desno > levo
		
		OkrenutDesno = false;
		
		if(dozvoljenokretnalevo) {
			
			StartCoroutine( CekajIOkreniLevo() );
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
	
	void KreniLevo() {
		
		OkrenutLevo = true;
		
		transform.gameObject.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
		
		for(int i=0; i<Delovi.Length; i++) {
			
			Delovi[i].localPosition = Pozicije[i];
		}
		
		StartCoroutine( Korakni1() );
	}
	
	void Napadni() {
		
		StartCoroutine( CekajPonovniAttack() );
		
		dozvoljennastavak = true;
		
		krecise = false;
		
		StaniAnimacije();
		
		// Random.Range with int bounds excludes the upper one, so 1, 2 or 3 is picked; a roll of 2
		// plays Attack2 at speed 1.5.
		int RandomAnimacija = Random.Range(1, 4);
		dete.animation["Attack" + RandomAnimacija.ToString()].speed = 1.5f;	
		dete.animation.Play("Attack" + RandomAnimacija.ToString());
		
		//Pozovi radnju tipa: naudi
		
		Igrac.GetComponent<PomerajBrusa>().Damage(1);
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
	
	IEnumerator Korakni1() {
		
		dete.animation.Play("WalkNoge");
		yield return new WaitForSeconds(0.3f);
		dozvoljennapad = true;
		dozvoljennastavak = true;
		
	}
	
	public void Damage(Vector2 poruka) {
		
		// Only x is used, truncated toward zero, so 2.7 deals 2.
		int steta = (int)poruka.x;
		
		Health = Health - steta;
		
		// nijeUmro lets only the first hit that takes health to zero or below start Umirem.
		if( (Health <= 0) && (nijeUmro) ) {
			
			nijeUmro = false;
			StartCoroutine( Umirem() );
		}
		else {
			
			// Every other hit, including one landing while already dying, emits 10 blood particles
			// and staggers; the stagger's nijeUmro check keeps a dying enemy from walking again.
			SplatKrv.Emit(10);
			StartCoroutine( CekajINastavi() );
		}
		
	}
	
	void OnEnable() {
		
		KreniAnimacije();
	}
	
	IEnumerator Umirem() {
		
		StaniAnimacije();
		
		Transform tata = gameObject.transform.parent;
		
		gameObject.transform.parent = null;
		
		// Requires a parent carrying TestSkriptaZaKraj; the enemy is detached first and the call
		// receives 6.
		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(6);
		
		
		krecise2 =  false;
		
		for(int i=0; i<Delovi.Length; i++) {
			
			Delovi[i].gameObject.SetActive(false);
		}
		
		zParcici.transform.particleSystem.enableEmission = true;
		zParcici.SetActive(true);
		
		yield return new WaitForSeconds(2.9F);
		
		zParcici.transform.particleSystem.enableEmission = false;
		zParcici.SetActive(false);
		
		// Parked at x 1000 with parts shown again, so the object is whole and far away when next
		// enabled.
		transform.position = new Vector3(1000f, transform.position.y, transform.position.z);
		
		for(int i=0; i<Delovi.Length; i++) {
			
			Delovi[i].gameObject.SetActive(true);
		}
		
		if(endless) {
			
			gameObject.transform.parent = TatkoZaEndless.transform;
			yield return new WaitForSeconds(1f);
		}
		
		// The lines after deactivation still run since no further yield follows, restoring start
		// health and opening the gates.
		gameObject.SetActive(false);
		zParcici.SetActive(false);
		Health = startniHealth;
		krecise = true;
		dozvoljennapad = true;
		krecise2 = true;
		nijeUmro = true;
	}
	
	IEnumerator CekajINastavi() {
		
		dozvoljennastavak = false;
		dozvoljennapad = false;
		
		krecise = false;
		
		StaniAnimacije();
		
		yield return new WaitForSeconds(pauzazaokret);
		
		if(nijeUmro) {
			
			Nastavi();
		}
		
		
	}
}
