/*
 * Drives one enemy that walks along x toward "BrusCeo", turns to face it, and at close range swaps
 * its arm objects and fires three laser particles. LateUpdate chooses moving, turning, attacking
 * or resuming each frame from flags. Coroutines clear those flags, wait, and restore them, so the
 * timings in those coroutines define the behaviour. Every non-lethal hit passed to Damage causes a
 * short stagger. A lethal hit reports 11 to the parent's TestSkriptaZaKraj, plays a particle
 * death, and disables the object with its health reset, reparenting it under
 * "TatkoZaEndless11kraljica" on level 12.
 */
using System;
using System.Collections;
using UnityEngine;

public class KraljicaUpravljanje : MonoBehaviour
{

	bool nijeUmro = true;
	public int Health;
	int startniHealth;
	
	/// <summary>
	/// Two arm sets: the RukaZ pair is shown while walking, and NapadKraljice swaps in the RukaO
	/// pair during an attack.
	/// </summary>
	public GameObject RukaZ1;
	public GameObject RukaZ2;
	public GameObject RukaO1;
	public GameObject RukaO2;
	public ParticleSystem Laser;
	
	public GameObject zParcici;
	public GameObject Splat;
	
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
	
	/// <summary>
	/// krecise halts walking during attacks, turns and hits. krecise2 is false only during Umirem
	/// and blocks moving, turning and attacking.
	/// </summary>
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
			TatkoZaEndless = GameObject.Find("TatkoZaEndless11kraljica");
		}
		
		// Speed is random in [1, 2], and above 1.95 it becomes 3, so about 5% of spawns walk fast.
		// The walk clip plays at brzina/2, e.g. 3 gives 1.5x.
		brzina = UnityEngine.Random.Range(1f, 2f);
		
		if (brzina > 1.95f)
		{
			brzina = 3f;
		}
		
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];
		for (int i = 0; i < Delovi.Length; i++)
		{
			Pozicije[i] = Delovi[i].localPosition;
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
			// The step is in local space, so the 180-degree rotation from KreniDesno reverses the
			// direction on screen.
			transform.Translate(new Vector3(-Time.deltaTime*brzina,0,0));
		}else if (stajanje)
		{
			
		}
		
		// The 0.5-unit margin stops the enemy turning back and forth when it stands at the
		// player's x.
		if (transform.position.x < Igrac.position.x-0.5f && OkrenutLevo && krecise2)
		{
			OkreniSeDesno();
		}else if (transform.position.x > Igrac.position.x+0.5f && OkrenutDesno && krecise2)
		{
			OkreniSeLevo();
		}
		
		// Unlike movement, turning and attack, resume here is not gated by krecise2.
		if (Mathf.Abs(transform.position.x - Igrac.position.x) < range && dozvoljennapad && dozvoljennapad2 && krecise2)
		{
			Napadni();
		}else if (Mathf.Abs(transform.position.x - Igrac.position.x) > range && dozvoljennastavak)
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
	
	void Nastavi ()
	{
		dozvoljennastavak = false;
		dozvoljennapad = true;
		krecise = true;
		KreniAnimacije();
	}
	
	/// <summary>
	/// Clears OkrenutLevo at once; OkrenutDesno is set only after the pause. If
	/// dozvoljenokretnadesno is false, the enemy stays unturned with neither facing flag set.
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
	/// Applies the z-mirrored part positions after the 180-degree y rotation. Korakni1 reopens
	/// attack and resume 0.3 s later.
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
	/// The 5 damage is applied at once, while NapadKraljice plays the visual over the next 0.7 s.
	/// dozvoljennastavak is set so walking resumes once the player leaves range.
	/// </summary>
	void Napadni ()
	{
		StartCoroutine(CekajPonovniAttack());
		StartCoroutine(NapadKraljice());
		
		dozvoljennastavak = true;
		krecise = false;
		StaniAnimacije();
		
		if (nijeUmro)
		{
			Igrac.GetComponent<PomerajBrusa>().Damage(5);
		}
	}
	
	
	/// <summary>
	/// Arm swap and three single laser particles 0.1 s apart, then the arms return 0.5 s after the
	/// last one. With the default AttackRate of 1, the arms are back before the next attack can
	/// start.
	/// </summary>
	IEnumerator NapadKraljice()
	{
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
	
	/// <summary>
	/// dozvoljennapad2 stays false for AttackRate seconds, spacing attacks even when the player
	/// stays in range.
	/// </summary>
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
	/// Only poruka.x counts, truncated to int. Every hit that does not start the death sequence
	/// staggers, including hits after death, where CekajINastavi's nijeUmro check stops the resume.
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
			StartCoroutine(CekajINastavi());
		}
	}
	
	void OnEnable ()
	{
		KreniAnimacije();
	}
	
	
	/// <summary>
	/// Reports 11 to TestSkriptaZaKraj on the current parent before detaching, so a parent carrying
	/// that component is required. Parts hide while zParcici emits for 2.9 s, then the object moves
	/// to x 1000 and its visuals return.
	/// </summary>
	IEnumerator Umirem ()
	{
		StaniAnimacije();
		
		Transform tata = gameObject.transform.parent;
		gameObject.transform.parent = null;
		tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(11);
		
		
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
		}
		
		Splat.SetActive(false);
		zParcici.SetActive(false);
		
		// Deactivation stops this object's coroutines at their next yield. The resets below run
		// first because none of them yields.
		gameObject.SetActive(false);
		Health = startniHealth;
		
		
		krecise = true;
		dozvoljennapad = true;
		krecise2 = true;
		nijeUmro = true;
	}
	
	/// <summary>
	/// After a hit, the enemy stands for pauzazaokret and resumes walking only if nijeUmro is still
	/// true.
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
