/*
 * Drives one walking enemy that approaches the player object found as BrusCeo, turns to face it,
 * strikes when close, and on death shows a splat before resetting and deactivating itself for
 * reuse. Each frame LateUpdate reads a set of boolean gates. Turn, stagger and cooldown coroutines
 * close those gates, wait, then reopen them, so walking, turning and attacking do not overlap.
 * Death reports to the parent's TestSkriptaZaKraj and, when the stored nivo is 12, reparents the
 * body under a fixed holder object.
 */
using UnityEngine;
using System;
using System.Collections;

public class JajeKontroler1 : MonoBehaviour
{
	public int Health;
	public GameObject dete;	
	public GameObject Pukotina;
	public GameObject JajeNaOko;
	public GameObject Splat;
	private int startniHealth;
	private bool Napukao;	
	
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
	/// <summary>
	/// krecise2 is cleared only while dying, and while it is off it also blocks turning, attacking
	/// and resuming in LateUpdate.
	/// </summary>
	private bool krecise = true;
	private bool krecise2 = true;
	private float brzina = 2;
	private bool nekidogadjaj;
	private float vremedogadjaja1 = 10f;
	
	private bool nijeUmro = true;
	private bool endless;
	private int steta;
	private GameObject TatkoZaEndless;

	void Start ()
	{
		startniHealth = Health;

		int nivo = PlayerPrefs.GetInt("nivo");
		if(nivo == 12){
			endless = true;
			TatkoZaEndless = GameObject.Find("TatkoZaEndless01jaje");
		}

		brzina = UnityEngine.Random.Range(1.5f, 2.5f);
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];
		// Negating z cancels the z flip from the 180 degree yaw used when facing right: a part at
		// local z 0.1 then stays at world z offset 0.1, so the parts keep their front-to-back
		// order.
		for(int i = 0; i < Delovi.Length; i++) {	Pozicije[i] = Delovi[i].localPosition;
			PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x,Delovi[i].localPosition.y,-Delovi[i].localPosition.z);
		}		
		
		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
		// Attack6 sits on a higher layer so it plays over the walk clips. Walk speed brzina/2 maps
		// the random 1.5 to 2.5 speed to 0.75 to 1.25, and the later boost does not update it.
		dete.animation["WalkNoge"].layer = 1;
		dete.animation["WalkRuke"].layer = 2;
		dete.animation["WalkNoge"].speed = brzina/2;
		dete.animation["WalkRuke"].speed = brzina/2;
		dete.animation["Attack6"].layer = 3;

		KreniAnimacije();
		// Far-off enemies get 2 extra speed. CekajDaDodjeBlize removes it once the enemy is within
		// 40 units of the camera, checking every 3 s while beyond 70 and every 1 s while beyond
		// 40.
		if (Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 30) {
			if (Mathf.Abs(gameObject.transform.position.x) > 100) {
				brzina = brzina + 2;
				StartCoroutine(CekajDaDodjeBlize());
			}
		}	
		
	}
	IEnumerator CekajDaDodjeBlize() {
		int i = 0;
		int j = 0;
		yield return new WaitForSeconds(0.5f);		
		while(Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 70) {
			yield return new WaitForSeconds(3);
			i++;
		}
		while(Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 40) {
			yield return new WaitForSeconds(1);
			j++;
		}
		brzina = brzina - 2;
	}

	void LateUpdate()
	{
		if (krecise && krecise2) {
			// Local -x walks left at rotation 0 and walks right after KreniDesno's 180 degree
			// turn.
			transform.Translate(new Vector3 (-Time.deltaTime * brzina, 0f, 0f));
		}
		else if(stajanje){
		}

		// The 0.5 margin stops flipping while the enemy is level with the player. OkreniSeDesno
		// clears OkrenutLevo at once but sets OkrenutDesno only after the pause, so neither branch
		// fires again during the pause.
		if (transform.position.x < Igrac.position.x - 0.5f && OkrenutLevo && krecise2) {
			OkreniSeDesno();
		}
		else if(transform.position.x > Igrac.position.x + 0.5f && OkrenutDesno && krecise2){
			OkreniSeLevo();
		}

		// At a distance of exactly range neither branch runs. Napadni leaves dozvoljennapad set,
		// so the enemy strikes again when the AttackRate cooldown ends if the player is still
		// close.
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
		dozvoljennastavak  = true;
		krecise = false;
		StaniAnimacije();
		StartCoroutine(Napad());
	}
	/// <summary>
	/// The hit lands 0.3 s after Napadni stops the enemy, and it is dropped if the enemy died
	/// during that wait.
	/// </summary>
	IEnumerator Napad(){
		yield return new WaitForSeconds(0.3f);
		if (nijeUmro) {
			dete.animation.Play("Attack6");
			Igrac.GetComponent<PomerajBrusa>().Damage(3);
		}
	}
	IEnumerator CekajPonovniAttack() {
		dozvoljennapad2 = false;
		yield return new WaitForSeconds(AttackRate);			
		dozvoljennapad2 = true;
	}
	
	void KreniAnimacije() {
		dete.animation.Play("WalkNoge");
		dete.animation.Play("WalkRuke");
	}
	
	void StaniAnimacije() {
		dete.animation.Stop("WalkRuke");
		dete.animation.Stop("WalkNoge");
	}
	
	/// <summary>
	/// krecise stays false here. After 0.3 s, an enemy in range attacks once the cooldown allows;
	/// out of range, LateUpdate calls Nastavi, which is what restarts walking.
	/// </summary>
	IEnumerator Korakni1() {
		dete.animation.Play("WalkNoge");
		dete.animation.Play("WalkRuke");
		yield return new WaitForSeconds(0.3f);
		dozvoljennapad = true;
		dozvoljennastavak  = true;
	}
	
	public void Damage(Vector2 poruka)
	{
		// Only x is used, truncated to int, so 2.9 deals 2.
		steta = (int)poruka.x;
		Health = Health - steta;
		if (Health <= 0 && nijeUmro) { 
			nijeUmro = false; 
			StartCoroutine(Umirem()); 
		}
		else if (Health <= 0 && !nijeUmro) {
		}
		else if(Health < ((startniHealth/2)+1) && !Napukao){
			// The threshold uses integer division: starting health 10 cracks at 5 or below, and 9
			// cracks at 4 or below. The cracking hit skips the stagger.
			Napukao = true;
			Pukotina.SetActive(true);		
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
		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(1);
		krecise2 = false;
		for(int i = 0; i < Delovi.Length; i++) {	
			Delovi[i].gameObject.SetActive(false);
		}
		Splat.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		JajeNaOko.SetActive(true);
		yield return new WaitForSeconds(3f);
		JajeNaOko.SetActive(false);
		transform.position = new Vector3(1000,transform.position.y,transform.position.z);
		for(int j = 0; j < Delovi.Length; j++) {
			Delovi[j].gameObject.SetActive(true);
		}
		JajeNaOko.SetActive(false);
		Splat.SetActive(false);					
		Pukotina.SetActive(false);
		krecise2 = true;
		if(endless){
			Debug.Log("prolazi kroz umirem endless | OkrenutLevo : " + OkrenutLevo + " | Okrenut Desno : " + OkrenutDesno + " | krecise2 : " + krecise2);
			gameObject.transform.parent = TatkoZaEndless.transform;		
		}
		// Deactivation stops this object's other running coroutines, but the resets below still
		// run because no yield follows.
		gameObject.SetActive(false);
		Napukao = false;
		Health = startniHealth;
		krecise = true;
		dozvoljennapad = true;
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
