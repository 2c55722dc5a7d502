/*
 * Drives one enemy that walks along x toward the object named "BrusCeo", turns to face it, hits it
 * at close range, shows a crack at half health, and plays a death sequence before disabling itself
 * for reuse. Each frame LateUpdate reads the flags krecise, krecise2, dozvoljennapad,
 * dozvoljennapad2 and dozvoljennastavak and chooses to move, turn, attack or resume. Coroutines
 * clear those flags, wait, and then set them again, so behaviour comes from timed flag changes
 * rather than a single state field. Damage is called from outside with the hit amount in the x of
 * a Vector2. On level 12 the dead object is reparented under "TatkoZaEndless01jaje".
 */
using System;
using System.Collections;
using UnityEngine;

public class JajeKontroler : MonoBehaviour
{

	/// <summary>
	/// Stays true while alive. Damage clears it once to start Umirem, and the pending Napad and
	/// CekajINastavi check it so a dead enemy neither hits nor resumes walking.
	/// </summary>
	bool nijeUmro = true;
	public int Health;
	int startniHealth;
	bool Napukao;
	public GameObject Pukotina;
	public GameObject JajeNaOko;
	public GameObject Splat;
	
	public bool OkrenutLevo = true;
	public bool dozvoljennapad = true;
	public bool dozvoljennapad2 = true;
	public float AttackRate = 1;
	
	public GameObject dete;
	Transform Igrac;
	public Transform[] Delovi;
	/// <summary>
	/// Local positions of Delovi captured in Start: Pozicije as authored for facing left, and
	/// PozicijeKontra with z negated for the 180-degree turn. Both are indexed in step with Delovi.
	/// </summary>
	Vector3[] Pozicije;
	Vector3[] PozicijeKontra;
	
	public bool OkrenutDesno;
	public bool dozvoljenokretnadesno = true;
	public bool dozvoljenokretnalevo = true;
	public bool dozvoljennastavak = true;
	
	float pauzazaokret = 0.5f;
	float range = 5;
	
	/// <summary>
	/// Attacks, turns and hits clear krecise to halt walking. Only Umirem clears krecise2, which
	/// blocks moving, turning, attacking and resuming together.
	/// </summary>
	bool krecise = true;
	bool krecise2 = true;
	
	bool stajanje = false;
	
		float brzina = 2;
	
	bool nekidogadjaj = false;
	float vremedogadjaja1 = 10;
	
	bool endless = false;
	GameObject TatkoZaEndless;
	int steta = 0;
	
	float tempbrzina;
	
	
	// Use this for initialization
	void Start ()
	{
		startniHealth = Health;
		
		int nivo = PlayerPrefs.GetInt("nivo");
		if (nivo == 12)
		{
			endless = true;
			TatkoZaEndless = GameObject.Find("TatkoZaEndless01jaje");
		}
		
		// Speed is random in [2, 3], and anything above 2.92 becomes 5, so roughly 8% of spawns
		// walk fast. The walk clips play at brzina/2, e.g. brzina 2.5 plays them at 1.25x.
		brzina = UnityEngine.Random.Range(2f, 3f);
		
		if (brzina > 2.92f)
		{
			brzina = 5f;
		}
		tempbrzina = brzina;
		
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];
		for (int i = 0; i < Delovi.Length; i++)
		{
			Pozicije[i] = Delovi[i].localPosition;
			PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x,Delovi[i].localPosition.y,-Delovi[i].localPosition.z);
		}
		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
		// The leg and arm walk clips sit on layers 1 and 2 so both play at once, and Attack6 on
		// layer 3 overrides them when played.
		dete.animation["WalkNoge"].layer = 1;
		dete.animation["WalkRuke"].layer = 2;
		
		dete.animation["WalkNoge"].speed = brzina/2;
		dete.animation["WalkRuke"].speed = brzina/2;
		
		dete.animation["Attack6"].layer = 3;
		
		KreniAnimacije();
		
		// When spawned more than 30 units from the camera on x, speed gets +5 and
		// CekajDaDodjeBlize removes it once the enemy is close enough. E.g. brzina 2.4 becomes 7.4
		// until the distance reaches 35 or less.
		if (Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 30)
		{
			brzina = brzina + 5;
			
			StartCoroutine(CekajDaDodjeBlize());
		}
	}
	
	IEnumerator CekajDaDodjeBlize()
	{
		int temp = 0;
		int temp2 = 0;
		yield return new WaitForSeconds(0.1f);
		// Polls every 0.1 s, first until within 70 and then until within 35. The +5 is removed
		// only after both loops exit, and at least 0.1 s after Start.
		while (Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 70)
		{
			yield return new WaitForSeconds(0.1f);
			temp++;
		}
		while (Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 35)
		{
			yield return new WaitForSeconds(0.1f);
			temp2++;
		}
		brzina = brzina - 5;
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// Translate works in local space, so after the 180-degree y rotation the same negative x
		// step moves the enemy right.
		if (krecise && krecise2)
		{
			transform.Translate(new Vector3(-Time.deltaTime*brzina,0,0));
		}else if (stajanje)
		{
			
		}
		
		// A 0.5-unit dead zone around the player's x avoids turning back and forth every frame.
		// The facing flag is cleared at once inside OkreniSe*, so this branch does not fire again
		// while the turn coroutine waits.
		if (transform.position.x < Igrac.position.x-0.5f && OkrenutLevo && krecise2)
		{
			OkreniSeDesno();
		}else if (transform.position.x > Igrac.position.x+0.5f && OkrenutDesno && krecise2)
		{
			OkreniSeLevo();
		}
		
		// Attacking needs both dozvoljennapad, which turns and hits clear, and dozvoljennapad2,
		// the AttackRate cooldown. At a distance of exactly range, neither branch runs.
		if (Mathf.Abs(transform.position.x - Igrac.position.x) < range && dozvoljennapad && dozvoljennapad2 && krecise2)
		{
			Napadni();
		}else if (Mathf.Abs(transform.position.x - Igrac.position.x) > range && dozvoljennastavak && krecise2)
		{
			Nastavi ();
		}
		
		if (nekidogadjaj)
		{
		}
		
	}
	
	public void SetujSpoljaNekiDogadjaj () {
		nekidogadjaj = true;
	}
	
	void UradiNesto ()
	{
		StartCoroutine(Nesto());
	}
	
	IEnumerator Nesto ()
	{
		nekidogadjaj = false;
		yield return new WaitForSeconds(vremedogadjaja1);
		nekidogadjaj = true;
	}
	
	/// <summary>
	/// Resumes walking and re-arms attacks. It clears dozvoljennastavak so it runs once per exit
	/// from range, not every frame.
	/// </summary>
	void Nastavi ()
	{
		dozvoljennastavak = false;
		dozvoljennapad = true;
		krecise = true;
		KreniAnimacije();
	}
	
	/// <summary>
	/// OkrenutLevo is cleared at once, but OkrenutDesno is set only after the pause in KreniDesno.
	/// If dozvoljenokretnadesno is false, neither facing flag is set, and LateUpdate attempts no
	/// further turns.
	/// </summary>
	void OkreniSeDesno ()
	{
		OkrenutLevo = false;
		if (dozvoljenokretnadesno)
		{
			StartCoroutine(CekajIOkreniDesno());
		}
	}
	
	IEnumerator CekajIOkreniDesno ()
	{
		dozvoljennastavak = false;
		dozvoljennapad = false;
		krecise = false;
		StaniAnimacije();
		
		yield return new WaitForSeconds(pauzazaokret);
		KreniDesno();
	}
	
	/// <summary>
	/// Korakni1 re-enables attack and resume 0.3 s later. krecise stays false here, so walking
	/// restarts only when Nastavi or the attack path next runs.
	/// </summary>
	void KreniDesno ()
	{
		OkrenutDesno = true;
		gameObject.transform.rotation = Quaternion.Euler(0,180,0);
		for (int i = 0; i < Delovi.Length; i++)
		{
			Delovi[i].localPosition = PozicijeKontra[i];
		}
		StartCoroutine(Korakni1());
	}
	
	void OkreniSeLevo ()
	{
		OkrenutDesno = false;
		if (dozvoljenokretnalevo)
		{
			StartCoroutine(CekajIOkreniLevo());
		}
	}
	
	IEnumerator CekajIOkreniLevo ()
	{
		dozvoljennastavak = false;
		dozvoljennapad = false;
		krecise = false;
		StaniAnimacije();
		
		yield return new WaitForSeconds(pauzazaokret);
		KreniLevo();
	}
	void KreniLevo ()
	{
		OkrenutLevo = true;
		gameObject.transform.rotation = Quaternion.Euler(0,0,0);
		for (int i = 0; i < Delovi.Length; i++)
		{
			Delovi[i].localPosition = Pozicije[i];
		}
		StartCoroutine(Korakni1());
	}
	
	/// <summary>
	/// Starts the AttackRate cooldown and stops in place. Setting dozvoljennastavak lets Nastavi
	/// resume walking once the player leaves range. The 3 damage lands 0.3 s later through Napad.
	/// </summary>
	void Napadni ()
	{
		StartCoroutine(CekajPonovniAttack());
		
		dozvoljennastavak = true;
		krecise = false;
		StaniAnimacije();
		StartCoroutine(Napad());
		
	}
	
	IEnumerator Napad ()
	{
		yield return new WaitForSeconds(0.3f);
		if (nijeUmro)
		{
			dete.animation.Play("Attack6");
			Igrac.GetComponent<PomerajBrusa>().Damage(3);
		}
	}
	
	IEnumerator CekajPonovniAttack ()
	{
		dozvoljennapad2 = false;
		yield return new WaitForSeconds(AttackRate);
		dozvoljennapad2 = true;
	}
	
	void KreniAnimacije ()
	{
		dete.animation.Play("WalkNoge");
		dete.animation.Play("WalkRuke");
	}
	
	void StaniAnimacije ()
	{
		dete.animation.Stop("WalkRuke");
		dete.animation.Stop("WalkNoge");
	}
	
	IEnumerator Korakni1 ()
	{
		dete.animation.Play("WalkNoge");
		dete.animation.Play("WalkRuke");
		yield return new WaitForSeconds(0.3f);
		dozvoljennapad = true;
		dozvoljennastavak = true;
	}

	
	public void Damage (Vector2 poruka)
	{
		// Only poruka.x is used, truncated toward zero.
		steta = (int)poruka.x;
		Health = Health - steta;
		if (Health <= 0 && nijeUmro)
		{
			nijeUmro = false;
				StartCoroutine(Umirem());
		}else
		{
			if (Health <= 0 && !nijeUmro)
			{
				return;
			}
			
			// Integer division: with startniHealth 10 the threshold is 6, so the crack appears the
			// first time Health is 5 or less. That hit skips the CekajINastavi stagger, and every
			// other non-lethal hit staggers.
			if (Health < startniHealth/2 +1 && !Napukao)
			{
				Napukao = true;
				Pukotina.SetActive(true);
			}else if (nijeUmro)
			{
				StartCoroutine(CekajINastavi());
			}
		}
	}
	
	void OnEnable ()
	{
		KreniAnimacije();
	}
	
	
	/// <summary>
	/// The parent must exist and carry TestSkriptaZaKraj, since it is read before detaching. The
	/// sequence hides the parts and shows Splat, then shows JajeNaOko 0.2 s later, and 3 s after
	/// that parks the object at x 1000 with its visuals restored.
	/// </summary>
	IEnumerator Umirem ()
	{
		StaniAnimacije();
		
		Transform tata = gameObject.transform.parent;
		gameObject.transform.parent = null;
		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(1);
		
		krecise2 = false;
		for (int i = 0; i < Delovi.Length; i++)
		{
			Delovi[i].gameObject.SetActive(false);
		}
		Splat.SetActive(true);
		
		yield return new WaitForSeconds(0.2f);
		JajeNaOko.SetActive(true);
		
		yield return new WaitForSeconds(3f);
		JajeNaOko.SetActive(false);
		transform.position = new Vector3(1000,transform.position.y,transform.position.z);
		
		for (int i = 0; i < Delovi.Length; i++)
		{
			Delovi[i].gameObject.SetActive(true);
		}
		
		JajeNaOko.SetActive(false);
		Splat.SetActive(false);
		Pukotina.SetActive(false);
		
		krecise2 = true;
		if (endless)
		{
			gameObject.transform.parent = TatkoZaEndless.transform;
		}
		
		// Deactivating stops this object's coroutines at their next yield. The resets below still
		// run now because none of them yields.
		gameObject.SetActive(false);
		Napukao = false;
		Health = startniHealth;
		
		krecise = true;
		dozvoljennapad = true;
		krecise2 = true;
		nijeUmro = true;
	}
	
	/// <summary>
	/// Stagger after a hit: the enemy stands for pauzazaokret, then resumes only if it has not died
	/// in the meantime.
	/// </summary>
	IEnumerator CekajINastavi ()
	{
		dozvoljennastavak = false;
		dozvoljennapad = false;
		krecise = false;
		StaniAnimacije();
		
		yield return new WaitForSeconds(pauzazaokret);
		if (nijeUmro)
		{
			Nastavi();
		}
	}
}
