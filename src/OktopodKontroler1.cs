/*
 * Runs one walking enemy that moves along x toward the object named BrusCeo, turns around when
 * that object passes it, and hits it at close range on a cooldown. On death it reports to its
 * parent's TestSkriptaZaKraj and resets itself for reuse. LateUpdate reads shared flags each frame
 * and the coroutines flip them: krecise gates walking, krecise2 freezes every check while dying,
 * dozvoljennapad and dozvoljennapad2 must both be true to attack, and dozvoljennastavak lets
 * walking resume. Start must run first, since it fills Igrac and the position arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OktopodKontroler1 : MonoBehaviour
{
	private void Start()
	{
		this.startniHealth = this.Health;
		int nivo = PlayerPrefs.GetInt("nivo");
		if (nivo == 12)
		{
			this.endless = true;
			this.TatkoZaEndless = GameObject.Find("TatkoZaEndless04oktropod");
		}
		// Each instance gets a random speed in [1.5, 2.5], and the walk clip plays at half of it,
		// so brzina 2 gives clip speed 1.
		this.brzina = UnityEngine.Random.Range(1.5f, 2.5f);
		// Pozicije keeps each part's original local position and PozicijeKontra the same position
		// with z negated. KreniDesno applies the mirrored set together with the 180° yaw, and
		// KreniLevo restores the original set.
		this.Pozicije = new Vector3[this.Delovi.Length];
		this.PozicijeKontra = new Vector3[this.Delovi.Length];
		for (int i = 0; i < this.Delovi.Length; i++)
		{
			this.Pozicije[i] = this.Delovi[i].localPosition;
			this.PozicijeKontra[i] = new Vector3(this.Delovi[i].localPosition.x, this.Delovi[i].localPosition.y, -this.Delovi[i].localPosition.z);
		}
		this.Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
        this.dete.animation["WalkNoge"].layer = 1;
        this.dete.animation["WalkNoge"].speed = this.brzina / 2f;
        this.KreniAnimacije();
	}

	/// <summary>
	/// Shows exactly one of Ruke1, Ruke2 and Ruke3 at a time, stepping every 0.1 s through two
	/// rounds and ending on Ruke1.
	/// </summary>
	private IEnumerator AttackAnimacija()
	{
		this.Ruke1.SetActive(false);
		this.Ruke2.SetActive(true);
		this.Ruke3.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		this.Ruke1.SetActive(false);
		this.Ruke2.SetActive(false);
		this.Ruke3.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		this.Ruke1.SetActive(true);
		this.Ruke2.SetActive(false);
		this.Ruke3.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		this.Ruke1.SetActive(false);
		this.Ruke2.SetActive(true);
		this.Ruke3.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		this.Ruke1.SetActive(false);
		this.Ruke2.SetActive(false);
		this.Ruke3.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		this.Ruke1.SetActive(true);
		this.Ruke2.SetActive(false);
		this.Ruke3.SetActive(false);
	}

	private void LateUpdate()
	{
		if (this.krecise && this.krecise2)
		{
			base.transform.Translate(new Vector3(-Time.deltaTime * this.brzina, 0f, 0f));
		}
		// The 0.5 unit margin stops the body turning back and forth when it is level with the
		// target. The turn methods clear the current facing flag at once, so this check cannot
		// fire again during the turn pause.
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
		// Distance is measured on x only, and at exactly range (5) neither branch runs. After an
		// attack or a turn dozvoljennastavak is true, so Nastavi runs once the target is beyond
		// range.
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
		// Walking stays off after the flip. Korakni1 re-enables attacking and resuming after 0.3
		// s, and LateUpdate then either attacks or calls Nastavi.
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
		// The cooldown starts first, so dozvoljennapad2 is already false by the next frame.
		// dozvoljennapad stays true, so while the target is in range Damage(7) is sent about once
		// per AttackRate (1 s).
		this.StartCoroutine(this.CekajPonovniAttack());
		this.dozvoljennastavak = true;
		this.krecise = false;
		this.StaniAnimacije();
		this.StartCoroutine(this.AttackAnimacija());
		this.Igrac.GetComponent<PomerajBrusa>().Damage(7);
	}

	private IEnumerator CekajPonovniAttack()
	{
		this.dozvoljennapad2 = false;
		yield return new WaitForSeconds(this.AttackRate);
		this.dozvoljennapad2 = true;
	}

	private void KreniAnimacije()
	{
		this.dete.animation.Play("WalkNoge");
	}

	private void StaniAnimacije()
	{
		this.dete.animation.Stop("WalkNoge");
	}

	private IEnumerator Korakni1()
	{
		this.dete.animation.Play("WalkNoge");
		yield return new WaitForSeconds(0.3f);
		this.dozvoljennapad = true;
		this.dozvoljennastavak = true;
	}

	/// <summary>
	/// The x component is the damage, truncated toward zero (7.9 gives 7). Each hit also pushes the
	/// body 2 units along local +x, against its walking direction.
	/// </summary>
	public void Damage(Vector2 poruka)
	{
		int steta = (int)poruka.x;
		base.gameObject.transform.Translate(2f, 0f, 0f);
		this.Health -= steta;
		// nijeUmro lets only the first lethal hit start Umirem. Later hits while dying also fail
		// the next check and are ignored.
		if (this.Health <= 0 && this.nijeUmro)
		{
			this.nijeUmro = false;
			this.StartCoroutine(this.Umirem());
		}
		else
		{
			if (this.Health > 0 || this.nijeUmro)
			{
				// Pukotina appears once, when Health falls below startniHealth / 2 + 1 in integer
				// math: a start of 20 gives 11, so it shows at 10 or less. The hit that shows it
				// skips the pause.
				if (this.Health < this.startniHealth / 2 + 1 && !this.Napukao)
				{
					this.Napukao = true;
					this.Pukotina.SetActive(true);
				}
				else
				{
					if (this.nijeUmro)
					{
						this.StartCoroutine(this.CekajINastavi());
					}
				}
			}
		}
	}

	private void OnEnable()
	{
		this.KreniAnimacije();
	}

	/// <summary>
	/// Detaching before reporting means the parent's child count already excludes this enemy when
	/// RikavelaMonster(4) checks it. The parent must carry TestSkriptaZaKraj.
	/// </summary>
	private IEnumerator Umirem()
	{
		this.StaniAnimacije();
		Transform parent = base.gameObject.transform.parent;
		base.gameObject.transform.parent = null;
		parent.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(4);
		this.krecise2 = false;
		this.dete.animation.Play("dead");
		yield return new WaitForSeconds(3f);
		yield return null;
		base.transform.position = new Vector3(1000f, base.transform.position.y, base.transform.position.z);
	    foreach (var t in this.Delovi)
	    {
	        t.gameObject.SetActive(true);
	    }
		// In endless mode the body moves under TatkoZaEndless and the dead clip plays backward at
		// speed -10 for 1 s, after which speed 1 is restored.
		if (this.endless)
		{
			base.gameObject.transform.parent = this.TatkoZaEndless.transform;
            this.dete.animation["dead"].speed = -10f;
            this.dete.animation.Play("dead");
			yield return new WaitForSeconds(1f);
            this.dete.animation.Stop();
            this.dete.animation["dead"].speed = 1f;
		}
		base.gameObject.SetActive(false);
		this.Napukao = false;
		this.Pukotina.SetActive(false);
		this.Health = this.startniHealth;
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
		// nijeUmro is checked after the wait, so a kill during the pause does not restart walking.
		yield return new WaitForSeconds(this.pauzazaokret);
		if (this.nijeUmro)
		{
			this.Nastavi();
		}
	}

	public GameObject Ruke1;

	public GameObject Ruke2;

	public GameObject Ruke3;

	public int Health;

	public GameObject Pukotina;

	private bool Napukao;

	public Transform[] Delovi;

	public ParticleSystem Laser;

	private int startniHealth;

	public GameObject dete;

	private Transform Igrac;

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

	private bool nijeUmro = true;
}
