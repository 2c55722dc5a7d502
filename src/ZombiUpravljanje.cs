/*
 * Drives one enemy that walks along the x axis toward the player, turns to face them, attacks when
 * close, and takes damage until it dies and resets for reuse. LateUpdate reads the flags krecise,
 * krecise2, dozvoljennapad, dozvoljennapad2 and dozvoljennastavak each frame to choose between
 * moving, turning, attacking and resuming. Coroutines clear and restore those flags after fixed
 * waits. Damage sends each hit into a flinch, a one-time arm break below 6 health, or the death
 * sequence Umirem, which hides the body, reports to the parent, and deactivates the object with
 * its starting state restored.
 */
using UnityEngine;
using System.Collections;
 
public class ZombiUpravljanje : MonoBehaviour {
	public int Health;
	public GameObject Splat;
	public ParticleSystem SplatKrv;
	public GameObject zParcici;
	public ParticleSystem Laser;
	private bool Napukao;
	/// <summary>
	/// Copy of Health taken in Start; Umirem writes it back so a reactivated object starts at full
	/// health.
	/// </summary>
	private int startniHealth;
	public GameObject dete;
	private Transform Igrac;
	public Transform[] Delovi;
	private Vector3[] Pozicije;
	/// <summary>
	/// Mirror of Pozicije with z negated, applied to the parts while the body is rotated 180
	/// degrees.
	/// </summary>
	private Vector3[] PozicijeKontra;
	public bool OkrenutDesno;
	public bool dozvoljennastavak;
	private bool stajanje;
	private bool nekidogadjaj;
	private bool endless;
	private GameObject TatkoZaEndless;
	
	private bool nijeUmro=true;
	/// <summary>
	/// Exclusive upper bound for the int Random.Range in Napadni: 4 picks Attack1 to Attack3, and 3
	/// (after the arm break) picks Attack1 or Attack2.
	/// </summary>
	private int brojAnimacija=4;
 
	public bool OkrenutLevo=true;
	public bool dozvoljennapad=true;
	public bool dozvoljennapad2=true;	
	public float AttackRate=1;
	public bool dozvoljenokretnadesno=true;
	public bool dozvoljenokretnalevo=true;
	private float pauzazaokret=0.5f;
	private float range = 5f;
	private bool krecise=true;
	private bool krecise2=true;
	private float brzina = 2f;

	private float vremedogadjaja1=10f;
	
	void  Start () {
		startniHealth=Health;
		
		int nivo = PlayerPrefs.GetInt("nivo");
		if (nivo==12) {
			endless=true;
			TatkoZaEndless=GameObject.Find("TatkoZaEndless03zombi");
		}
		
		// Each instance gets its own speed, used both for translation and as the walk clip's
		// playback speed.
		brzina=Random.Range(1.5f,2.5f);
		
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];
		for (int j=0;j<Delovi.Length;j++) {
			Pozicije[j] =Delovi[j].localPosition;
			PozicijeKontra[j] = new Vector3 (Delovi[j].localPosition.x,Delovi[j].localPosition.y,-Delovi[j].localPosition.z);
		}
		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
		dete.animation["WalkNoge"].layer=1;
		dete.animation["WalkNoge"].speed=brzina;
		
		KreniAnimacije();
	}
 
	void  LateUpdate () {
		
		if (krecise && krecise2) {
			// Translate works in local space, so after the 180 degree rotation in KreniDesno the
			// same negative x step moves the body right in world space.
			transform.Translate(new Vector3 (-Time.deltaTime*brzina,0,0));
		} else if (stajanje) {
			
		}
		
		
		//////////////////////
		if (transform.position.x<(Igrac.position.x-0.5f) && OkrenutLevo && krecise2) {
			// The 0.5 margin around the player's x stops it turning while overlapping the player;
			// OkrenutLevo or OkrenutDesno is cleared before the turn delay, so each turn triggers
			// once.
			OkreniSeDesno ();
		} else if (transform.position.x>(Igrac.position.x+0.5f) && OkrenutDesno && krecise2) {
			OkreniSeLevo ();
		}
       
		//////////////////////
		if (Mathf.Abs(transform.position.x - Igrac.position.x) < range && dozvoljennapad && dozvoljennapad2 && krecise2) {
			// Needs both dozvoljennapad (cleared while turning or flinching) and dozvoljennapad2
			// (cooldown); with AttackRate 1 a player in range is hit at most once per second.
			Napadni(); 
        }else if (Mathf.Abs(transform.position.x - Igrac.position.x) > range && dozvoljennastavak && krecise2) {
			// Runs only after an attack or Korakni1 has set dozvoljennastavak, and clears it, so
			// walking resumes once per trigger.
			Nastavi();
        }
		
		if (nekidogadjaj) {
		}
	}
	
	public void SetujSpoljaNekiDogadjaj () {
		nekidogadjaj=true;
	}
	
	private void UradiNesto(){
		StartCoroutine(Nesto());
	}
	
	private IEnumerator Nesto(){
		nekidogadjaj=false;
		
		yield return new WaitForSeconds (vremedogadjaja1);
		nekidogadjaj=true;
	}
	
	 
	///////////////////
	private void Nastavi () {
		dozvoljennastavak = false;
		dozvoljennapad = true;
		krecise=true;
		KreniAnimacije();
	}
	///////////////////
	private void OkreniSeDesno () {
		OkrenutLevo=false;
		if (dozvoljenokretnadesno){
			StartCoroutine(CekajIOkreniDesno()); 
		}
	}
	/// <summary>
	/// Freezes movement and attacks for pauzazaokret (0.5 s) before flipping; Korakni1 restores the
	/// permissions 0.3 s after walking restarts.
	/// </summary>
	private IEnumerator CekajIOkreniDesno () {
		dozvoljennastavak=false;
		dozvoljennapad=false;
		krecise=false;
		StaniAnimacije();
		yield return new WaitForSeconds (pauzazaokret);
		KreniDesno();
	}
	private void KreniDesno () {
		
		OkrenutDesno=true;
		gameObject.transform.rotation=Quaternion.Euler(0,180,0);
		
		for (int i=0;i<Delovi.Length;i++) {
			Delovi[i].localPosition = PozicijeKontra[i];
		}
		
			StartCoroutine(Korakni1());
	}
	///////////////////
	private void OkreniSeLevo (){
		OkrenutDesno=false;
		if (dozvoljenokretnalevo){
			StartCoroutine(CekajIOkreniLevo());
		}
	}
	private IEnumerator CekajIOkreniLevo () {
		dozvoljennastavak=false;
		dozvoljennapad=false;
		krecise=false;
		
		StaniAnimacije();
		yield return new WaitForSeconds (pauzazaokret);
		KreniLevo();
	}
	
	private void KreniLevo () {
		OkrenutLevo=true;
		gameObject.transform.rotation=Quaternion.Euler(0,0,0);
		
		for (int i=0;i<Delovi.Length;i++) {
			Delovi[i].localPosition = Pozicije[i];
		}
		StartCoroutine(Korakni1());
	}

	///////////////////
	private void Napadni () {
		StartCoroutine(CekajPonovniAttack());
		dozvoljennastavak=true;
		krecise=false;
		StaniAnimacije();
		int rand = Random.Range(1,brojAnimacija);
		dete.animation.Play("Attack"+rand);
		Igrac.GetComponent<PomerajBrusa>().Damage(12);
	}
	///////////////////
	private IEnumerator CekajPonovniAttack () {
		dozvoljennapad2=false;
		yield return new WaitForSeconds (AttackRate);
		dozvoljennapad2=true;
	}
	///////////////////
	private void KreniAnimacije () {
		dete.animation.Play("WalkNoge");
		
	}
	///////////////////
	private void StaniAnimacije () {
		dete.animation.Stop("WalkNoge");
	}
	
	private IEnumerator Korakni1 () {
		dete.animation.Play("WalkNoge");
		yield return new WaitForSeconds (0.3f);
		dozvoljennapad=true;
		dozvoljennastavak=true;
	}	
	
	///////////////////	
	public void Damage (Vector2 poruka) {
		// Only the x component counts as damage, truncated toward zero by the int cast.
		int steta = (int) poruka.x;
		Health -= steta;

		// nijeUmro lets the death sequence start once; further hits while dying fall into the
		// empty branch.
		if (Health <= 0 && nijeUmro) {
			nijeUmro = false;
			
			StartCoroutine(Umirem());
			 
		} else if (Health <= 0 && !nijeUmro) {
		} else if (Health < 6 && !Napukao) {
			// First time below 6 health: blood burst, fewer attack variants and the arm removal,
			// without the flinch pause.
			SplatKrv.Emit(10); 
			brojAnimacija=3;
			Napukao = true;
			StartCoroutine(Ruka());
			
		} else if (nijeUmro) {
			SplatKrv.Emit(10); 
			StartCoroutine(CekajINastavi());
		}
	}
	
	private IEnumerator Ruka () {
		dete.animation.Play("ArmBreak");
		yield return new WaitForSeconds (0.5f);
		
		// Delovi must hold at least ten parts; element 9 is hidden half a second after the
		// arm-break clip starts.
		Delovi[9].gameObject.SetActive(false);
	}
	 
	
	/// <summary>
	/// Restarts the walk clip whenever the object is activated again after Umirem.
	/// </summary>
	private void OnEnable () {
		KreniAnimacije();
	}
	 
    private IEnumerator Umirem () {
		krecise2=false;
		
        StaniAnimacije();
		
		// The object is detached before reporting, and the parent must carry TestSkriptaZaKraj.
		Transform tata = gameObject.transform.parent;
		gameObject.transform.parent=null;
		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(3);
        dete.animation.Stop();
		for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].gameObject.SetActive (false);
		}
		Splat.SetActive (true); 
		
		zParcici.transform.particleSystem.enableEmission=true;
		zParcici.SetActive (true);
		
		
		yield return new WaitForSeconds (2.9f);
		zParcici.transform.particleSystem.enableEmission=false;
		zParcici.SetActive (false);
		// Moved far along x while hidden, and its parts are re-enabled so the next activation
		// shows a whole body.
		transform.position=new Vector3(1000,transform.position.y,transform.position.z);
		
		for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].gameObject.SetActive (true);
		}
		
		if (endless) {
			
			// On level 12 it is re-parented under the object found in Start.
			gameObject.transform.parent=TatkoZaEndless.transform;
			yield return new WaitForSeconds (1f);
		}
		
		Splat.SetActive (false);
		zParcici.SetActive (false);
		gameObject.SetActive (false); 
		
		// Restores the starting values so a later activation begins as a fresh enemy.
		Napukao = false;
		brojAnimacija=4;
		Health = startniHealth;
		krecise=true;
		dozvoljennapad=true;
		krecise2=true;
		nijeUmro=true;
    }
	
	/// <summary>
	/// Flinch: halts for pauzazaokret, then resumes walking only if still alive, since death may
	/// begin during the wait.
	/// </summary>
	private IEnumerator CekajINastavi () {
		dozvoljennastavak=false;
		dozvoljennapad=false;
		krecise=false;
		
		StaniAnimacije();
		yield return new WaitForSeconds (pauzazaokret);
		if (nijeUmro) {
			Nastavi();
		}
	}	
	
}
