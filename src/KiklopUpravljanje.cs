/*
 * Drives one enemy that walks along x toward "BrusCeo", turns to face it, and hits it at close
 * range with one of two attack clips. Each frame LateUpdate chooses moving, turning, attacking or
 * resuming from the flags krecise, krecise2, dozvoljennapad, dozvoljennapad2 and
 * dozvoljennastavak. Coroutines clear these flags and set them again after fixed delays. Every
 * non-lethal hit passed to Damage sprays particles and staggers the enemy. A lethal hit reports 10
 * to the parent's TestSkriptaZaKraj, plays a particle death, and disables the object with its
 * health reset, reparenting it under "TatkoZaEndless10kiklop" on level 12.
 */
using System;
using System.Collections;
using UnityEngine;

public class KiklopUpravljanje : MonoBehaviour
{

	/// <summary>
	/// Cleared once when Health first reaches 0 or below. CekajINastavi reads it so a dying enemy
	/// does not resume walking.
	/// </summary>
	bool nijeUmro = true;
	public int Health;
	int startniHealth;
	
	public ParticleSystem SplatKrv;
	public GameObject Splat;
	public GameObject Rana;
	public GameObject zParcici;
	
	public ParticleSystem Laser;
	
	public bool OkrenutLevo = true;
	public bool dozvoljennapad = true;
	public bool dozvoljennapad2 = true;
	public float AttackRate = 1;
	
	public GameObject dete;
	Transform Igrac;
	public Transform[] Delovi;
	Vector3[] Pozicije;
	Vector3[] PozicijeKontra;
	
	public bool OkrenutDesno;
	public bool dozvoljenokretnadesno = true;
	public bool dozvoljenokretnalevo = true;
	public bool dozvoljennastavak = true;
	
	float pauzazaokret = 0.5f;
	float range = 5;
	
	bool krecise = true;
	bool krecise2 = true;
	
	bool stajanje = false;
	
	float brzina = 2;

	
	bool nekidogadjaj = false;
	float vremedogadjaja1 = 10;
	
	bool endless = false;
	GameObject TatkoZaEndless;
	
	
	// Use this for initialization
	void Start ()
	{
		
		startniHealth = Health;
		
		int nivo = PlayerPrefs.GetInt("nivo");
		if (nivo == 12)
		{
			endless = true;
			TatkoZaEndless = GameObject.Find("TatkoZaEndless10kiklop");
		}
		
		// Speed is random in [1, 2]. Below 1.1 it becomes 0.6 and above 1.9 it becomes 2.5, so
		// about 10% of spawns are slow and 10% fast. The walk clip plays at brzina/2, e.g. 0.6
		// gives 0.3x.
		brzina = UnityEngine.Random.Range(1f, 2f);
		
		if (brzina < 1.1f)
		{
			brzina = 0.6f;
		}
		
		if (brzina > 1.9f)
		{
			brzina = 2.5f;
		}
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];
		for (int i = 0; i < Delovi.Length; i++)
		{
			Pozicije[i] = Delovi[i].localPosition;
			// z is negated for the mirrored layout that KreniDesno applies after the 180-degree
			// turn.
			PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x,Delovi[i].localPosition.y,-Delovi[i].localPosition.z);
		}
		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
		dete.animation["WalkNoge"].layer = 1;
		
		dete.animation["WalkNoge"].speed = brzina/2;
		
		KreniAnimacije();
	}

	
	// Update is called once per frame
	void LateUpdate ()
	{
		if (krecise && krecise2)
		{
			// Local-space step: the same negative x moves left at rotation 0 and right at rotation
			// 180.
			transform.Translate(new Vector3(-Time.deltaTime*brzina,0,0));
		}else if (stajanje)
		{
			
		}
		
		if (transform.position.x < Igrac.position.x-0.5f && OkrenutLevo && krecise2)
		{
			OkreniSeDesno();
		}else if (transform.position.x > Igrac.position.x+0.5f && OkrenutDesno && krecise2)
		{
			OkreniSeLevo();
		}
		
		// Needs both the turn/hit gate dozvoljennapad and the AttackRate cooldown dozvoljennapad2.
		// When the distance exactly equals range, neither branch runs.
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
	/// Clearing dozvoljennastavak makes this run once per exit from range. Napadni sets it again on
	/// the next attack.
	/// </summary>
	void Nastavi ()
	{
		dozvoljennastavak = false;
		dozvoljennapad = true;
		krecise = true;
		KreniAnimacije();
	}
	
	/// <summary>
	/// OkrenutLevo drops immediately so the turn is not restarted every frame during the
	/// pauzazaokret wait.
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
	/// The z-mirrored part positions come from PozicijeKontra. Korakni1 reopens attack and resume
	/// after 0.3 s.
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
	/// Unlike a delayed strike, the 4 damage is applied in the same frame the attack starts.
	/// </summary>
	void Napadni ()
	{
		StartCoroutine(CekajPonovniAttack());
		
		dozvoljennastavak = true;
		krecise = false;
		StaniAnimacije();
		// The int overload excludes the upper bound, so this picks 1 or 2 and plays Attack1 or
		// Attack2.
		int temp2 = UnityEngine.Random.Range(1, 3);
		dete.animation.Play("Attack" +temp2);
		
		Igrac.GetComponent<PomerajBrusa>().Damage(4);
		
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
	}
	
	void StaniAnimacije ()
	{
		dete.animation.Stop("WalkNoge");
	}
	
	IEnumerator Korakni1 ()
	{
		dete.animation.Play("WalkNoge");
		
		yield return new WaitForSeconds(0.3f);
		dozvoljennapad = true;
		dozvoljennastavak = true;
	}

	
	/// <summary>
	/// Only poruka.x counts, truncated to int. After death, further hits still lower Health and
	/// reach the else branch, where CekajINastavi does nothing because nijeUmro is false.
	/// </summary>
	public void Damage (Vector2 poruka)
	{
		int steta = (int)poruka.x;
		Health = Health - steta;
		if (Health <= 0 && nijeUmro)
		{
			nijeUmro = false;
				StartCoroutine(Umirem());
		}else
		{
			// Ten blood particles are emitted on every hit that does not start the death sequence.
			SplatKrv.Emit(10);
			StartCoroutine(CekajINastavi());
		}
	}
	
	void OnEnable ()
	{
		KreniAnimacije();
	}
	
	
	/// <summary>
	/// Reports 10 to TestSkriptaZaKraj on the parent before detaching, so the object must have such
	/// a parent. Parts are hidden while zParcici emits for 2.9 s, then the object is parked at x
	/// 1000.
	/// </summary>
	IEnumerator Umirem ()
	{
		StaniAnimacije();
		
		Transform tata = gameObject.transform.parent;
		gameObject.transform.parent = null;
		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(10);
	
	
		
		
		krecise2 = false;
		for (int i = 0; i < Delovi.Length; i++)
		{
			Delovi[i].gameObject.SetActive(false);
		}
		Splat.SetActive(true);
		zParcici.transform.particleSystem.enableEmission = true;
		zParcici.SetActive(true);
		
		yield return new WaitForSeconds(2.9f);
		zParcici.transform.particleSystem.enableEmission = false;
		zParcici.SetActive(false);
		transform.position = new Vector3(1000,transform.position.y,transform.position.z);

		for (int i = 0; i < Delovi.Length; i++)
		{
			Delovi[i].gameObject.SetActive(true);
		}
		if (endless)
		{
			gameObject.transform.parent = TatkoZaEndless.transform;
		
			// On level 12 the object waits one more second after reparenting before it is
			// disabled.
			yield return new WaitForSeconds(1f);
		}
		
		Splat.SetActive(false);
		zParcici.SetActive(false);
		
		Rana.SetActive(false);
		
		// Deactivating ends this object's coroutines at their next yield. The resets after it
		// still run because no yield follows.
		gameObject.SetActive(false);
		Health = startniHealth;
		
		
		krecise = true;
		dozvoljennapad = true;
		krecise2 = true;
		nijeUmro = true;
	}
	
	/// <summary>
	/// Stands still for pauzazaokret after a hit, then resumes only if still alive.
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
