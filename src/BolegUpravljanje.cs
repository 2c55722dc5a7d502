/*
 * Moves one enemy along its local x toward the object named BrusCeo, turns to face it, attacks
 * within 5 units on a cooldown, and on death plays a particle burst, reports to its parent and
 * resets for reuse. LateUpdate is the only per-frame driver. It starts coroutines that close the
 * shared gates dozvoljennapad, dozvoljennapad2, dozvoljennastavak and krecise and reopen them
 * after a pause, so each action fires once per opening. Damage takes outside hits and leads to a
 * short stagger or to Umirem.
 */
using UnityEngine;
using System.Collections;

public class BolegUpravljanje : MonoBehaviour {

	public int Health;

	public GameObject zParcici;

	public ParticleSystem Laser;

	private bool Napukao;

	private int startniHealth;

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
	
	public float AttackRate = 1.0f;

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

		// A stored level of 12 turns on endless mode, where Umirem reparents the dead enemy under
		// this holder object.
		if (Level == 12) {

			endless = true;
			TatkoZaEndless = GameObject.Find("TatkoZaEndless07boleg");
		}

		// Rolled once per Start between 1.0 and 1.8 units per second; the walk clip plays at half
		// of it, so a roll of 1.6 gives clip speed 0.8.
		brzina = Random.Range(1.0f, 1.8f);

		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];

		// The mirrored pose flips only local z, so a part at z 0.3 is stored at -0.3; KreniDesno
		// applies this set with the 180 degree yaw and KreniLevo restores the originals.
		for(int i=0; i<Delovi.Length; i++) {

			Pozicije[i] = Delovi[i].localPosition;
			PozicijeKontra[i] = new Vector3( Delovi[i].localPosition.x, Delovi[i].localPosition.y, -Delovi[i].localPosition.z );
		}

		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>(); //dodela igraca promenljivoj

		dete.animation["WalkNoge"].layer = 1;
		dete.animation["WalkNoge"].speed = brzina/2;
		dete.animation["Attack1"].layer = 2;

		KreniAnimacije();
	}

	
	void LateUpdate () {

		if( (krecise) && (krecise2) ) { //kretanje

			// Translate works in local space, so after the 180 degree yaw from KreniDesno the same
			// negative x moves the enemy toward positive world x.
			transform.Translate(new Vector3( -Time.deltaTime * brzina, 0, 0) );
		}
		else if(stajanje) {

		}

		// The 0.5 unit margin on each side stops flipping every frame while the enemy is level
		// with the player, and the turn call clears the current facing flag at once so no second
		// turn starts during the pause.
		if( (transform.position.x < (Igrac.position.x - 0.5f)) && (OkrenutLevo) && (krecise2) ) {//okreni se desno
			
			OkreniSeDesno();
		}
		else if( (transform.position.x > (Igrac.position.x + 0.5f)) && (OkrenutDesno) && (krecise2) ) {//okreni se levo

			OkreniSeLevo();
		}

		// dozvoljennapad is closed by turns and staggers, dozvoljennapad2 by the AttackRate
		// cooldown, and both must be open; at exactly 5 units apart neither this branch nor the
		// resume branch runs.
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

		// Korakni1 reopens attack and resume 0.3 s later, but krecise stays false until Nastavi
		// runs, so the enemy stands until then.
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

		Laser.Emit(2);

		dozvoljennastavak = true;

		krecise = false;

		StaniAnimacije();
		
		dete.animation.Play("Attack1");

		//Pozovi radnju tipa: naudi

		Igrac.GetComponent<PomerajBrusa>().Damage(0);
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

		// Only x of the message counts and the cast truncates toward zero, so 3.9 deals 3.
		int steta = (int)poruka.x;

		Health = Health - steta;

		if( (Health <= 0) && (nijeUmro) ) {

			nijeUmro = false;
			StartCoroutine( Umirem() );
		}
		else if( (Health <= 0) && !(nijeUmro) ) {

		}
		else if(Health < 6 && !(Napukao) ) {

			// The first time health falls below 6 only this flag is set and no stagger happens;
			// later hits at 1 to 5 health, and any hit leaving more than 5, stagger through
			// CekajINastavi.
			Napukao = true;
		}
		else if(nijeUmro) {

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

		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(7);
		

		krecise2 =  false;

		for(int i=0; i<Delovi.Length; i++) {

			Delovi[i].gameObject.SetActive(false);
		}

		zParcici.transform.particleSystem.enableEmission = true;
		zParcici.SetActive(true);

		yield return new WaitForSeconds(2.9F);

		zParcici.transform.particleSystem.enableEmission = false;
		zParcici.SetActive(false);

		transform.position = new Vector3(1000f, transform.position.y, transform.position.z);

		for(int i=0; i<Delovi.Length; i++) {
			
			Delovi[i].gameObject.SetActive(true);
		}

		if(endless) {
			
			gameObject.transform.parent = TatkoZaEndless.transform;
			yield return new WaitForSeconds(1f);
		}

		zParcici.SetActive(false);
		// The resets after SetActive(false) still run because the coroutine doesn't yield again,
		// leaving full health and open gates for the next activation.
		gameObject.SetActive(false);
		Napukao = false;
		Health = startniHealth;
		krecise = true;
		dozvoljennapad = true;
		krecise2 = true;
		nijeUmro = true;
	}

	/// <summary>
	/// Stagger that resumes walking only if the enemy did not die during the 0.5 s pause.
	/// </summary>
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
