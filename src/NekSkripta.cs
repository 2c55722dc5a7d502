/*
 * Drives a walker that moves along x and turns to face the Transform of the object named BrusCeo.
 * Within 5 units it fires Laser and calls Damage(6) on that object's PomerajBrusa component. Every
 * frame LateUpdate reads a set of shared bool flags, and coroutines flip those flags after fixed
 * waits, so turns, attacks and staggers run as timed phases and never block. Damage starts a short
 * stagger, or the death routine. The death routine notifies the parent's TestSkriptaZaKraj, parks
 * the object at x = 1000, deactivates it and resets its state so it can be enabled again.
 */
using UnityEngine;
using System.Collections;

public class NekSkripta : MonoBehaviour
{
    public int Health;
    public ParticleSystem Laser;
    public GameObject Splat;
    private bool Napukao;
    public GameObject KrvaviDeo;
    /// <summary>
    /// Health as set in the Inspector, copied in Start; Umirem writes it back so a reused object
    /// returns at full health.
    /// </summary>
    private int startniHealth;
    public GameObject dete;
    private Transform Igrac;
    public Transform[] Delovi;
    /// <summary>
    /// Pozicije holds the starting local position of each Delovi entry, and PozicijeKontra the same
    /// position with z negated; KreniLevo and KreniDesno switch between the two sets when the body
    /// turns.
    /// </summary>
    private Vector3[] Pozicije;
    private Vector3[] PozicijeKontra;
    public bool OkrenutLevo = true;
    public bool OkrenutDesno;
    public bool dozvoljennastavak;
    public bool dozvoljennapad = true;
    public bool dozvoljennapad2 = true;
    /// <summary>
    /// Seconds CekajPonovniAttack keeps dozvoljennapad2 false after each attack.
    /// </summary>
    public float AttackRate = 1f;
    public bool dozvoljenokretnadesno = true;
    public bool dozvoljenokretnalevo = true;
    private float pauzazaokret = 0.5f;
    private float range = 5f;
    /// <summary>
    /// Walking needs both flags: krecise is cleared by turns, attacks and staggers, and krecise2
    /// only during death, where clearing it also stops turning and attacking in LateUpdate.
    /// </summary>
    private bool krecise = true;
    private bool krecise2 = true;
    private float brzina = 2f;
    private bool stajanje;
    private float vremedogadjaja1 = 10f;
    private bool nekidogadjaj;
    private bool endless;
    private GameObject TatkoZaEndless;
    private bool nijeUmro = true;

    // Use this for initialization
    void Start()
    {
        startniHealth = Health;
        int nivo = PlayerPrefs.GetInt("nivo");
        if (nivo == 12)
        {
            endless = true;
            TatkoZaEndless = GameObject.Find("TatkoZaEndless02nek");
        }
        // The random speed also sets the leg animation speed below, so faster walkers step faster.
        brzina = Random.Range(1.2f, 2.2f);

        Pozicije = new Vector3[Delovi.Length];
        PozicijeKontra = new Vector3[Delovi.Length];

        for (int i = 0; i < Delovi.Length; i++)
        {
            Pozicije[i] = Delovi[i].localPosition;

            // Mirrors each part across the local z axis so that it lies on the correct side when
            // the body is rotated 180 degrees about y.
            PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x, Delovi[i].localPosition.y, -Delovi[i].localPosition.z);
        }

        // GameObject.Find returns null when no active object has this name, so Start throws
        // without one.
        Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();

        dete.animation["WalkNoge"].layer = 1;

        // For example, brzina 1.8 gives speed 0.9; this is set before the far-spawn boost below,
        // so the boost does not change the stepping speed.
        dete.animation["WalkNoge"].speed = brzina / 2;

        KreniAnimacije();

        // An object spawned more than 30 units from the camera walks 5 units/s faster until it
        // comes near.
        if (Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 30)
        {
            brzina += 5f;
            StartCoroutine(CekajDaDodjeBlize());
        }
    }

    IEnumerator CekajDaDodjeBlize()
    {
        int ibrojac = 0;
        int ibrojac2 = 0;

        yield return new WaitForSeconds(0.1f);

        // Keeps the boost until the gap is at most 70, then at most 35; only then are the 5
        // units/s taken back.
        while (Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 70)
        {
            yield return new WaitForSeconds(0.1f);
            ibrojac++;
        }

        while (Mathf.Abs(gameObject.transform.position.x - Camera.main.transform.position.x) > 35)
        {
            yield return new WaitForSeconds(0.1f);
            ibrojac2++;
        }

        brzina -= 5f;
    }

    void LateUpdate()
    {
        if (krecise && krecise2)
        {
            // Translate works in local space, so after KreniDesno's 180 degree turn this same call
            // moves the object toward +x in world space.
            transform.Translate(new Vector3(-Time.deltaTime * brzina, 0, 0)); //krece se levo
        }
        else if (stajanje)
        {
            

        }

        // The 0.5 unit dead band stops the body from flipping back and forth while it stands over
        // the target.
        if (transform.position.x < Igrac.position.x - 0.5f && OkrenutLevo && krecise2)
        {
            OkreniSeDesno();
        }
        else if (transform.position.x > Igrac.position.x + 0.5f && OkrenutDesno && krecise2)
        {
            OkreniSeLevo();
        }

        // Attacks while within range as long as both gates are open; dozvoljennapad is closed
        // during turns and staggers, and dozvoljennapad2 during the cooldown.
        if (Mathf.Abs(transform.position.x - Igrac.position.x) < range && dozvoljennapad && dozvoljennapad2 && krecise2)
        {
            Napadni();
        }
        else if (Mathf.Abs(transform.position.x - Igrac.position.x) > range && dozvoljennastavak && krecise2)
        {
            Nastavi();
        }

        if (nekidogadjaj) //when on
        {
        }

    }

    public void SetujSpoljaNekiDogadjaj()
    {
        nekidogadjaj = true;
    }

    void UradiNesto()
    {
        
        StartCoroutine(Nesto());
    }

    IEnumerator Nesto()
    {
        nekidogadjaj = false;

        yield return new WaitForSeconds(vremedogadjaja1);

        nekidogadjaj = true;
    }

    void Nastavi()
    {
        dozvoljennastavak = false;
        dozvoljennapad = true;
        krecise = true;
        KreniAnimacije();
    }

    void OkreniSeDesno()
    {
        // Clearing the facing flag at once keeps LateUpdate from starting this turn again on each
        // frame of the pause.
        OkrenutLevo = false;

        if (dozvoljenokretnadesno)
        {
            StartCoroutine(CekajIOkreniDesno());
        }
    }

    IEnumerator CekajIOkreniDesno()
    {
        dozvoljennastavak = false;
        dozvoljennapad = false;
        krecise = false;
        StaniAnimacije();
        // During this 0.5 s both facing flags are false, and walking and attacking are held.
        yield return new WaitForSeconds(pauzazaokret);
        KreniDesno();
    }

    void KreniDesno()
    {
        OkrenutDesno = true;
        gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
        for (int i = 0; i < Delovi.Length; i++)
        {
            Delovi[i].localPosition = PozicijeKontra[i];
        }
        // Korakni1 opens attack and walking again 0.3 s after the turn.
        StartCoroutine(Korakni1());
    }

    void OkreniSeLevo()
    {
        OkrenutDesno = false;

        if (dozvoljenokretnalevo)
        {
            StartCoroutine(CekajIOkreniLevo());
        }
    }

    IEnumerator CekajIOkreniLevo()
    {
        dozvoljennastavak = false;
        dozvoljennapad = false;
        krecise = false;
        StaniAnimacije();
        yield return new WaitForSeconds(pauzazaokret);
        KreniLevo();
    }

    void KreniLevo()
    {
        OkrenutLevo = true;
        gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        for (int i = 0; i < Delovi.Length; i++)
        {
            Delovi[i].localPosition = Pozicije[i];
        }
        StartCoroutine(Korakni1());
    }

    void Napadni()
    {
        // Only dozvoljennapad2 is closed here and dozvoljennapad stays true, so a target that
        // stays in range is hit again every AttackRate seconds.
        StartCoroutine(CekajPonovniAttack());

        Laser.Emit(5);
        Laser.Emit(5);

        // Set so that Nastavi runs once the target leaves range.
        dozvoljennastavak = true;
        krecise = false;
        StaniAnimacije();
        Igrac.GetComponent<PomerajBrusa>().Damage(6);
    }

    IEnumerator CekajPonovniAttack()
    {
        dozvoljennapad2 = false;
        yield return new WaitForSeconds(AttackRate);
        dozvoljennapad2 = true;
    }

    void KreniAnimacije()
    {
        dete.animation.Play("WalkNoge");
    }

    void StaniAnimacije()
    {
        dete.animation.Stop("WalkNoge");
    }

    IEnumerator Korakni1()
    {
        dete.animation.Play("WalkNoge");
        yield return new WaitForSeconds(0.3f);
        dozvoljennapad = true;
        dozvoljennastavak = true;
    }

    public void Damage(Vector2 poruka)
    {
        // The damage amount is in x, truncated to an int: 4.9 becomes 4.
        int steta = (int)poruka.x;

        Health -= steta;

        // nijeUmro makes sure the death routine starts once, even if more hits land while it runs.
        if (Health <= 0 && nijeUmro)
        {
            nijeUmro = false;
            StartCoroutine(Umirem());
        }
        else if (Health <= 0 && !nijeUmro)
        {
            //radi nista
        }
        else if (Health < 6 && !Napukao)
        {
            // The first hit that brings Health below 6 only shows KrvaviDeo and does not stagger;
            // for example, 10 hit for 5 leaves 5, and a later hit for 3 leaving 2 staggers as
            // usual.
            Napukao = true;
            KrvaviDeo.SetActive(true);
        }
        else if (nijeUmro)
        {
            // A hit that is not fatal pauses walking and attacking for pauzazaokret seconds.
            StartCoroutine(CekajINastavi());
        }
    }

    void OnEnable()
    {
        // Restarts the walk animation each time the object is enabled again after Umirem.
        KreniAnimacije();
    }

    IEnumerator Umirem()
    {
        StaniAnimacije();

        // The object must have a parent carrying TestSkriptaZaKraj; it is detached before that
        // parent is told, with argument 2.
        Transform tata = gameObject.transform.parent;
        gameObject.transform.parent = null;
        tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(2);

        //animacija smrti
        krecise2 = false;
        // With krecise2 cleared, LateUpdate no longer moves, turns or attacks while the splat
        // shows.
        Splat.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        // Parks the object far away on x before it is hidden.
        transform.position = new Vector3(1000, transform.position.y, transform.position.z);

        for (int i = 0; i < Delovi.Length; i++)
        {
            Delovi[i].gameObject.SetActive(true);
        }


        Splat.SetActive(false);
        KrvaviDeo.SetActive(false);

        if (endless)
        {
            // In endless mode, nivo 12, the object is put under TatkoZaEndless02nek instead of
            // staying without a parent.
            gameObject.transform.parent = TatkoZaEndless.transform;
        }

        // No yield follows, so the resets below still run in this step even though the object is
        // now inactive.
        gameObject.SetActive(false);
        Napukao = false;
        Health = startniHealth;
        krecise = true;
        dozvoljennapad = true;
        dozvoljennapad2 = true;
        // A turn cut short by the death leaves both facing flags off; they follow the body again.
        OkrenutDesno = transform.rotation.y != 0;
        OkrenutLevo = !OkrenutDesno;
        krecise2 = true;
        nijeUmro = true;
    }

    IEnumerator CekajINastavi()
    {
        dozvoljennastavak = false;
        dozvoljennapad = false;
        krecise = false;
        StaniAnimacije();
        yield return new WaitForSeconds(pauzazaokret);
        // The nijeUmro check keeps a stagger that ends during the death routine from starting the
        // walk again.
        if (nijeUmro) Nastavi();
    }
}
