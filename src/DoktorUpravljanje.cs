/*
 * Controls one enemy that walks along its local x toward the object named BrusCeo, turns to face
 * it, and attacks within 5 units with one of two clips on a cooldown. LateUpdate checks the
 * player's x each frame and starts coroutines that close the shared gates, pause, then reopen
 * them. Damage subtracts the hit and either staggers with a blood splat or starts Umirem once.
 * Umirem reports to the parent, plays a particle burst with the parts hidden, then parks the
 * object far away, restores it and deactivates it.
 */
using UnityEngine;
using System.Collections;

public class DoktorUpravljanje : MonoBehaviour {

	public int Health;

	public GameObject zParcici;

	public ParticleSystem SplatKrv;

	public ParticleSystem Laser;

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

		if (Level == 12) {

			endless = true;
			TatkoZaEndless = GameObject.Find("TatkoZaEndless13doktor");
		}

		// Rolled between 1.5 and 2.5 units per second; the walk clip runs at half, so 2.0 gives
		// clip speed 1.0.
		brzina = Random.Range(1.5f, 2.5f);

		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];

		for(int i=0; i<Delovi.Length; i++) {

			Pozicije[i] = Delovi[i].localPosition;
			// Mirrors each part's local z, for example 0.3 to -0.3, for use while yawed 180
			// degrees in KreniDesno.
			PozicijeKontra[i] = new Vector3( Delovi[i].localPosition.x, Delovi[i].localPosition.y, -Delovi[i].localPosition.z );
		}

		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>(); //dodela igraca promenljivoj

		dete.animation["WalkNoge"].layer = 1;
		dete.animation["WalkNoge"].speed = brzina/2;

		KreniAnimacije();
	}

	
	void LateUpdate () {

		if( (krecise) && (krecise2) ) { //kretanje

			// Local-space Translate, so the direction of walking follows the yaw set by KreniDesno
			// or KreniLevo.
			transform.Translate(new Vector3( -Time.deltaTime * brzina, 0, 0) );
		}
		else if(stajanje) {

		}

		// The 0.5 unit margin keeps the enemy from flipping each frame while level with the
		// player, and clearing the facing flag inside the turn call prevents a repeat turn during
		// the pause.
		if( (transform.position.x < (Igrac.position.x - 0.5f)) && (OkrenutLevo) && (krecise2) ) {//okreni se desno
			
			OkreniSeDesno();
		}
		else if( (transform.position.x > (Igrac.position.x + 0.5f)) && (OkrenutDesno) && (krecise2) ) {//okreni se levo

			OkreniSeLevo();
		}

		// Both gates are needed: dozvoljennapad closes during turns and staggers, dozvoljennapad2
		// during the AttackRate cooldown.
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

		// Korakni1 reopens attack and resume after 0.3 s; walking itself waits for Nastavi.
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

		// The int upper bound is excluded, so only Attack1 or Attack2 plays.
		int RandomAnimacija = Random.Range(1, 3);
		dete.animation.Play("Attack" + RandomAnimacija.ToString());

		//Pozovi radnju tipa: naudi

		Igrac.GetComponent<PomerajBrusa>().Damage(2);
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

		// Only x counts and is truncated toward zero, so 4.5 deals 4.
		int steta = (int)poruka.x;

		Health = Health - steta;

		// Only the first hit at zero or below starts Umirem; any other hit, even while dying, goes
		// to the blood-and-stagger branch.
		if( (Health <= 0) && (nijeUmro) ) {

			nijeUmro = false;
			StartCoroutine( Umirem() );
		}
		else {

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

		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(13);

		krecise2 =  false;

		// Stop with no name halts every clip on the child, not only the walk clip.
		dete.animation.Stop();

		for(int i=0; i<Delovi.Length; i++) {

			Delovi[i].gameObject.SetActive(false);
		}

		zParcici.transform.particleSystem.enableEmission = true;
		zParcici.SetActive(true);

		yield return new WaitForSeconds(2.9F);

		zParcici.transform.particleSystem.enableEmission = false;
		zParcici.SetActive(false);

		// Waits one frame after hiding the particles before moving and re-showing the parts.
		yield return null;

		transform.position = new Vector3(1000f, transform.position.y, transform.position.z);

		for(int i=0; i<Delovi.Length; i++) {
			
			Delovi[i].gameObject.SetActive(true);
		}

		if(endless) {
		
			gameObject.transform.parent = TatkoZaEndless.transform;
			yield return new WaitForSeconds(1f);
		}

		zParcici.SetActive(false);
		// The resets after deactivation still run because no further yield follows, so the object
		// returns at full health with gates open.
		gameObject.SetActive(false);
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

		// Resumes walking only if the enemy did not die during the 0.5 s stagger.
		if(nijeUmro) {

			Nastavi();
		}


	}
}
