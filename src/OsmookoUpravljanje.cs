/*
 * Drives a walker that moves along x, turns toward the Transform of BrusCeo, and within 5 units
 * emits two Laser particles and calls Damage(8) on its PomerajBrusa. LateUpdate reads shared flags
 * that coroutines open and close after fixed delays, which turns turning, attacking and staggering
 * into timed phases. A separate loop keeps the eye blinking by swapping OtvorenoOko and
 * ZatvorenoOko. Every surviving hit emits blood particles and staggers. Death hides the parts,
 * shows the closed eye and particles for 2.9 s, then parks, deactivates and resets the object so
 * it can be enabled again.
 */
using UnityEngine;
using System.Collections;

public class OsmookoUpravljanje : MonoBehaviour
{
    public int Health;
    public ParticleSystem SplatKrv;
    public GameObject zParcici;
    public ParticleSystem Laser;
    public GameObject OtvorenoOko;
    public GameObject ZatvorenoOko;
    /// <summary>
    /// Copied from Health in Start and written back at the end of Umirem.
    /// </summary>
    private int startniHealth;
    public GameObject dete;
    private Transform Igrac;
    public Transform[] Delovi;
    private Vector3[] Pozicije;
    /// <summary>
    /// Each Delovi entry's starting local position with z negated; KreniDesno applies it and
    /// KreniLevo restores Pozicije.
    /// </summary>
    private Vector3[] PozicijeKontra;
    public bool OkrenutLevo = true;
    public bool OkrenutDesno;
    public bool dozvoljennastavak;
    public bool dozvoljennapad = true;
    public bool dozvoljennapad2 = true;
    public float AttackRate = 1f;
    public bool dozvoljenokretnadesno = true;
    public bool dozvoljenokretnalevo = true;
    private float pauzazaokret = 0.5f;
    private float range = 5f;
    private bool krecise = true;
    /// <summary>
    /// krecise2 is cleared only while dying and then stops movement, turns and attacks; krecise is
    /// cleared by turns, attacks and staggers.
    /// </summary>
    private bool krecise2 = true;
    private float brzina = 2f;
    private bool stajanje;
    private float vremedogadjaja1 = 10f;
    private bool nekidogadjaj;
    private bool endless;
    private GameObject TatkoZaEndless;
    /// <summary>
    /// Gate for the blink loop: LateUpdate starts Trepni only while it is true, so only one blink
    /// coroutine runs at a time.
    /// </summary>
    private bool mozeOko = true;
    private bool nijeUmro = true;

    // Use this for initialization
    void Start()
    {
        startniHealth = Health;
        int nivo = PlayerPrefs.GetInt("nivo");
        if (nivo == 12)
        {
            endless = true;
            TatkoZaEndless = GameObject.Find("TatkoZaEndless05osmooko");
        }

        // Besides setting the walk speed, the value sets the leg animation speed, as brzina/2, so
        // 2.0 plays the walk at 1.0.
        brzina = Random.Range(1.5f, 2.5f);

        Pozicije = new Vector3[Delovi.Length];
        PozicijeKontra = new Vector3[Delovi.Length];

        for (int i = 0; i < Delovi.Length; i++)
        {
            Pozicije[i] = Delovi[i].localPosition;

            // Negating z mirrors each part so that it sits correctly after the 180 degree turn
            // about y.
            PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x, Delovi[i].localPosition.y, -Delovi[i].localPosition.z);
        }

        Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();

        dete.animation["walk"].layer = 1;

        dete.animation["walk"].speed = brzina / 2;

        KreniAnimacije();
    }

    void LateUpdate()
    {
        if (krecise && krecise2)
        {
            // Local-space movement: after the 180 degree turn this moves the object toward world
            // +x.
            transform.Translate(new Vector3(-Time.deltaTime * brzina, 0, 0)); //krece se levo
        }
        else if (stajanje)
        {

        }

        // Turning waits until the target is more than 0.5 units past the centre, which prevents
        // flicker.
        if (transform.position.x < Igrac.position.x - 0.5f && OkrenutLevo && krecise2)
        {
            OkreniSeDesno();
        }
        else if (transform.position.x > Igrac.position.x + 0.5f && OkrenutDesno && krecise2)
        {
            OkreniSeLevo();
        }

        // Attacks need range on x, both attack gates open, and the object not dying.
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

        // Starts a new blink as soon as the previous one has set mozeOko again.
        if (mozeOko)
        {
            mozeOko = false;
            StartCoroutine(Trepni());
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
        // Dropping OkrenutLevo now keeps the turn from being started again on each frame of the
        // pause.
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
        // Attack and walking are allowed again 0.3 s after the turn.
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
        // Closes only dozvoljennapad2, so a target that stays in range is hit once per AttackRate.
        StartCoroutine(CekajPonovniAttack());

        Laser.Emit(2);

        // dozvoljennastavak lets LateUpdate resume walking once the target is beyond range.
        dozvoljennastavak = true;
        krecise = false;
        StaniAnimacije();
        Igrac.GetComponent<PomerajBrusa>().Damage(8);
    }

    IEnumerator CekajPonovniAttack()
    {
        dozvoljennapad2 = false;
        yield return new WaitForSeconds(AttackRate);
        dozvoljennapad2 = true;
    }

    IEnumerator Trepni()
    {
        // One cycle lasts 6 s: 5.5 s with the eye open, then 0.5 s closed.
        yield return new WaitForSeconds(5.5f);
        OtvorenoOko.SetActive(false);
        ZatvorenoOko.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        OtvorenoOko.SetActive(true);
        ZatvorenoOko.SetActive(false);
        mozeOko = true;
    }

    void KreniAnimacije()
    {
        dete.animation.Play("walk");
    }

    void StaniAnimacije()
    {
        dete.animation.Stop("walk");
    }

    IEnumerator Korakni1()
    {
        dete.animation.Play("walk");
        yield return new WaitForSeconds(0.3f);
        dozvoljennapad = true;
        dozvoljennastavak = true;
    }

    public void Damage(Vector2 poruka)
    {
        // Damage comes from x, truncated toward zero: 3.7 deals 3.
        int steta = (int)poruka.x;

        Health -= steta;

        // The first fatal hit starts Umirem once; nijeUmro blocks any repeat.
        if (Health <= 0 && nijeUmro)
        {
            nijeUmro = false;
            StartCoroutine(Umirem());
        }
        else
        {
            // Every other hit lands here, including hits during the death routine; they emit 10
            // SplatKrv particles and start a stagger.
            SplatKrv.Emit(10);
            StartCoroutine(CekajINastavi());
        }
    }

    void OnEnable()
    {
        KreniAnimacije();
    }

    IEnumerator Umirem()
    {
        StaniAnimacije();

        // A parent with TestSkriptaZaKraj is required; the object is detached first and then
        // reports with 5.
        Transform tata = gameObject.transform.parent;
        gameObject.transform.parent = null;
        tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(5);

        //animacija smrti
        for (int i = 0; i < Delovi.Length; i++)
        {
            Delovi[i].gameObject.SetActive(false);
        }
        krecise2 = false;

        // The closed eye and particles are switched on one frame after the parts are hidden.
        yield return null;

        OtvorenoOko.SetActive(false);
        ZatvorenoOko.SetActive(true);
        zParcici.transform.particleSystem.enableEmission = true;
        zParcici.SetActive(true);

        yield return new WaitForSeconds(2.9f);

        zParcici.transform.particleSystem.enableEmission = false;
        zParcici.SetActive(false);

        // Moves the body far off on x before it is made whole again and hidden.
        transform.position = new Vector3(1000, transform.position.y, transform.position.z);

        for (int i = 0; i < Delovi.Length; i++)
        {
            Delovi[i].gameObject.SetActive(true);
        }

        OtvorenoOko.SetActive(true);
        ZatvorenoOko.SetActive(false);

        // In endless mode, nivo 12, the object goes under TatkoZaEndless05osmooko and waits 1 s
        // before it is deactivated.
        if (endless)
        {
            gameObject.transform.parent = TatkoZaEndless.transform;
            yield return new WaitForSeconds(1f);
        }


        zParcici.SetActive(false);
        gameObject.SetActive(false);

        Health = startniHealth;
        // Deactivation stops a running Trepni, which may leave mozeOko false; setting it true lets
        // LateUpdate start blinking again after the object is enabled.
        mozeOko = true;
        krecise = true;
        dozvoljennapad = true;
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
        // A stagger that ends while the object is dying does not make it walk again.
        if (nijeUmro) Nastavi();
    }
}
