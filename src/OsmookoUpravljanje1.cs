/*
 * Runs one enemy with the same flag-driven walk, turn, attack and death loop as OktopodKontroler1,
 * but without a walk clip, since KreniAnimacije and StaniAnimacije are empty. Its attack emits two
 * Laser particles and sends Damage(8) to the target's PomerajBrusa. It blinks by swapping
 * OtvorenoOko and ZatvorenoOko on a 6 s cycle. Every non-lethal hit pauses it, and on death it
 * reports monster type 5 to its parent's TestSkriptaZaKraj before parking, resetting and disabling
 * itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OsmookoUpravljanje1 : MonoBehaviour
{
	private void Start()
	{
		this.startniHealth = this.Health;
		int nivo = PlayerPrefs.GetInt("nivo");
		if (nivo == 12)
		{
			this.endless = true;
			this.TatkoZaEndless = GameObject.Find("TatkoZaEndless05osmooko");
		}
		this.brzina = UnityEngine.Random.Range(1.5f, 2.5f);
		this.Pozicije = new Vector3[this.Delovi.Length];
		this.PozicijeKontra = new Vector3[this.Delovi.Length];
		// Pozicije holds each part's local position and PozicijeKontra the same position with z
		// negated. KreniDesno swaps in the mirrored set and KreniLevo swaps the original back.
		for (int i = 0; i < this.Delovi.Length; i++)
		{
			this.Pozicije[i] = this.Delovi[i].localPosition;
			this.PozicijeKontra[i] = new Vector3(this.Delovi[i].localPosition.x, this.Delovi[i].localPosition.y, -this.Delovi[i].localPosition.z);
		}
		this.Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
		this.KreniAnimacije();
	}

	private void LateUpdate()
	{
		if (this.krecise && this.krecise2)
		{
			base.transform.Translate(new Vector3(-Time.deltaTime * this.brzina, 0f, 0f));
		}
		// The 0.5 margin stops the body turning back and forth when it is level with the target.
		// Each turn method clears the current facing flag at once, so this check cannot fire again
		// during the pause.
		if (base.transform.position.x < this.Igrac.position.x - 0.5f && this.OkrenutLevo && this.krecise2)
		{
			this.OkreniSeDesno();
		}
		else
		{
			if (base.transform.position.x > this.Igrac.position.x + 0.5f && this.OkrenutDesno && this.krecise2)
			{
				this.OkreniSeLevo();
			}
		}
		// It attacks when within 5 on x and neither the turn or hit pause nor the AttackRate
		// cooldown holds it back. Walking resumes only beyond 5, and only after an attack or a
		// turn has set dozvoljennastavak.
		if (Mathf.Abs(base.transform.position.x - this.Igrac.position.x) < this.range && this.dozvoljennapad && this.dozvoljennapad2 && this.krecise2)
		{
			this.Napadni();
		}
		else
		{
			if (Mathf.Abs(base.transform.position.x - this.Igrac.position.x) > this.range && this.dozvoljennastavak && this.krecise2)
			{
				this.Nastavi();
			}
		}
		// mozeOko keeps a single Trepni running, and Trepni sets it back when its cycle ends.
		if (this.mozeOko)
		{
			this.mozeOko = false;
			this.StartCoroutine(this.Trepni());
		}
	}

	public void SetujSpoljaNekiDogadjaj()
	{
		this.nekidogadjaj = true;
	}

	private void UradiNesto()
	{
		this.StartCoroutine(this.Nesto());
	}

	private IEnumerator Nesto()
	{
		this.nekidogadjaj = false;
		yield return new WaitForSeconds(this.vremedogadjaja1);
		this.nekidogadjaj = true;
	}

	private void Nastavi()
	{
		this.dozvoljennastavak = false;
		this.dozvoljennapad = true;
		this.krecise = true;
		this.KreniAnimacije();
	}

	private void OkreniSeDesno()
	{
		this.OkrenutLevo = false;
		if (this.dozvoljenokretnadesno)
		{
			this.StartCoroutine(this.CekajIOkreniDesno());
		}
	}

	private IEnumerator CekajIOkreniDesno()
	{
		this.dozvoljennastavak = false;
		this.dozvoljennapad = false;
		this.krecise = false;
		this.StaniAnimacije();
		yield return new WaitForSeconds(this.pauzazaokret);
		this.KreniDesno();
	}

	private void KreniDesno()
	{
		this.OkrenutDesno = true;
		base.gameObject.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		for (int i = 0; i < this.Delovi.Length; i++)
		{
			this.Delovi[i].localPosition = this.PozicijeKontra[i];
		}
		this.StartCoroutine(this.Korakni1());
	}

	private void OkreniSeLevo()
	{
		this.OkrenutDesno = false;
		if (this.dozvoljenokretnalevo)
		{
			this.StartCoroutine(this.CekajIOkreniLevo());
		}
	}

	private IEnumerator CekajIOkreniLevo()
	{
		this.dozvoljennastavak = false;
		this.dozvoljennapad = false;
		this.krecise = false;
		this.StaniAnimacije();
		yield return new WaitForSeconds(this.pauzazaokret);
		this.KreniLevo();
	}

	private void KreniLevo()
	{
		this.OkrenutLevo = true;
		base.gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		for (int i = 0; i < this.Delovi.Length; i++)
		{
			this.Delovi[i].localPosition = this.Pozicije[i];
		}
		this.StartCoroutine(this.Korakni1());
	}

	private void Napadni()
	{
		// The cooldown starts first, so dozvoljennapad2 is false by the next frame. dozvoljennapad
		// stays true, so while the target is in range Damage(8) is sent about once per AttackRate
		// (1 s).
		this.StartCoroutine(this.CekajPonovniAttack());
		this.Laser.Emit(2);
		this.dozvoljennastavak = true;
		this.krecise = false;
		this.StaniAnimacije();
		this.Igrac.GetComponent<PomerajBrusa>().Damage(8);
	}

	private IEnumerator CekajPonovniAttack()
	{
		this.dozvoljennapad2 = false;
		yield return new WaitForSeconds(this.AttackRate);
		this.dozvoljennapad2 = true;
	}

	/// <summary>
	/// The eye stays open 5.5 s and closed 0.5 s, then the blink re-arms: one blink every 6 s while
	/// active.
	/// </summary>
	private IEnumerator Trepni()
	{
		yield return new WaitForSeconds(5.5f);
		this.OtvorenoOko.SetActive(false);
		this.ZatvorenoOko.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.OtvorenoOko.SetActive(true);
		this.ZatvorenoOko.SetActive(false);
		this.mozeOko = true;
	}

	private void KreniAnimacije()
	{
	}

	private void StaniAnimacije()
	{
	}

	private IEnumerator Korakni1()
	{
		yield return new WaitForSeconds(0.3f);
		this.dozvoljennapad = true;
		this.dozvoljennastavak = true;
	}

	public void Damage(Vector2 poruka)
	{
		// The damage is the x component truncated toward zero. Each hit knocks the body 2 units
		// along local +x.
		int steta = (int)poruka.x;
		base.gameObject.transform.Translate(2f, 0f, 0f);
		this.Health -= steta;
		// nijeUmro lets only the first lethal hit start Umirem. Every other hit, including hits
		// while dying, starts the CekajINastavi pause.
		if (this.Health <= 0 && this.nijeUmro)
		{
			this.nijeUmro = false;
			this.StartCoroutine(this.Umirem());
		}
		else
		{
			this.StartCoroutine(this.CekajINastavi());
		}
	}

	private void OnEnable()
	{
		this.KreniAnimacije();
	}

	private IEnumerator Umirem()
	{
		this.StaniAnimacije();
		// Detaching first means the parent's child count already excludes this enemy when
		// RikavelaMonster(5) checks it. The parent must carry TestSkriptaZaKraj.
		Transform parent = base.gameObject.transform.parent;
		base.gameObject.transform.parent = null;
		parent.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(5);
		this.krecise2 = false;
		// One frame passes before the dead clip plays and the eye shows closed for 0.5 s.
		yield return null;
		this.dete.animation.Play("dead");
		this.OtvorenoOko.SetActive(false);
		this.ZatvorenoOko.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// The body is parked at x 1000, with all parts and the open eye restored for the next use.
		base.transform.position = new Vector3(1000f, base.transform.position.y, base.transform.position.z);
	    foreach (var t in this.Delovi)
	    {
	        t.gameObject.SetActive(true);
	    }
	    this.OtvorenoOko.SetActive(true);
		this.ZatvorenoOko.SetActive(false);
		// In endless mode the body is re-parented to TatkoZaEndless and the dead clip plays
		// backward at speed -10 for 1 s, then speed 1 is restored.
		if (this.endless)
		{
			base.gameObject.transform.parent = this.TatkoZaEndless.transform;
            this.dete.animation["dead"].speed = -10f;
            this.dete.animation.Play("dead");
			yield return new WaitForSeconds(1f);
            this.dete.animation.Stop();
            this.dete.animation["dead"].speed = 1f;
		}
		// After deactivating, Health and every flag, including mozeOko, are reset so the object
		// starts fresh when enabled again.
		base.gameObject.SetActive(false);
		this.Health = this.startniHealth;
		this.mozeOko = true;
		this.krecise = true;
		this.dozvoljennapad = true;
		this.krecise2 = true;
		this.nijeUmro = true;
	}

	private IEnumerator CekajINastavi()
	{
		this.dozvoljennastavak = false;
		this.dozvoljennapad = false;
		this.krecise = false;
		this.StaniAnimacije();
		yield return new WaitForSeconds(this.pauzazaokret);
		if (this.nijeUmro)
		{
			this.Nastavi();
		}
	}

	public int Health;

	public ParticleSystem Laser;

	public GameObject OtvorenoOko;

	public GameObject ZatvorenoOko;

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

	public float AttackRate = 1f;

	private bool stajanje;

	public bool dozvoljenokretnadesno = true;

	public bool dozvoljenokretnalevo = true;

	private float pauzazaokret = 0.5f;

	private float range = 5f;

	private bool krecise = true;

	private bool krecise2 = true;

	private float brzina = 2f;

	private bool nekidogadjaj;

	private float vremedogadjaja1 = 10f;

	private bool endless;

	private GameObject TatkoZaEndless;

	private bool mozeOko = true;

	private bool nijeUmro = true;
}
