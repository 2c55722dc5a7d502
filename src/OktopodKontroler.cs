/*
 * Drives a walker that moves along x, turns to face the Transform of BrusCeo, and within 5 units
 * calls Damage(7) on its PomerajBrusa. While attacking, it cycles the Ruke1–3 objects to animate.
 * LateUpdate reads shared bool flags each frame, and coroutines open or close them after fixed
 * delays; these delays are the 0.5 s turn and stagger pause, the 0.3 s step after a turn and the
 * AttackRate cooldown. Below half health Pukotina is shown. Death hides the parts and plays a
 * particle burst for 2.9 s. The object is then moved to x = 1000, deactivated and reset so that it
 * can be enabled again.
 */
using UnityEngine;
using System.Collections;

public class OktopodKontroler : MonoBehaviour
{
    /// <summary>
    /// Ruke1, Ruke2 and Ruke3 are frames of a flip-book: AttackAnimacija keeps exactly one of them
    /// active at a time.
    /// </summary>
    public GameObject Ruke1;
    public GameObject Ruke2;
    public GameObject Ruke3;
    public int Health;
    public GameObject Splat;
    public GameObject zParcici;
    public GameObject Pukotina;
    /// <summary>
    /// Set once Pukotina has been shown, so the half-health threshold is reached only once per
    /// life.
    /// </summary>
    private bool Napukao;
    public Transform[] Delovi;
    public ParticleSystem Laser;
    /// <summary>
    /// Copied from Health in Start and used both as the reset value and as the base for the
    /// half-health threshold.
    /// </summary>
    private int startniHealth;
    public GameObject dete;
    private Transform Igrac;
    private Vector3[] Pozicije;
    /// <summary>
    /// PozicijeKontra is Pozicije with z negated, and is applied to Delovi while the body faces
    /// right.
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
    /// krecise2 is false only during Umirem, where it stops movement, turning and attacks together;
    /// krecise is also cleared by turns, attacks and staggers.
    /// </summary>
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
            TatkoZaEndless = GameObject.Find("TatkoZaEndless04oktropod");
        }
        // Random.Range for floats is uniform, so the range above 3.1 is about a tenth of the
        // draws; these then jump to 4.5, which also makes the legs play at 2.25.
        brzina = Random.Range(2.2f, 3.2f);

        if (brzina > 3.1f) //retek odrece slucaj
        {
            brzina = 4.5f;
        }

        Pozicije = new Vector3[Delovi.Length];
        PozicijeKontra = new Vector3[Delovi.Length];

        for (int i = 0; i < Delovi.Length; i++)
        {
            Pozicije[i] = Delovi[i].localPosition;

            PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x, Delovi[i].localPosition.y, -Delovi[i].localPosition.z);
        }

        Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();

        dete.animation["WalkNoge"].layer = 1;

        // Computed once here from the base speed; the temporary boost below does not change it.
        dete.animation["WalkNoge"].speed = brzina / 2;

        KreniAnimacije();

        // Objects spawned over 30 units from the camera move 5 units/s faster until they are
        // within 35.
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

        // The 5 is taken back only when the gap falls to 35 or less; the first loop merely waits
        // out the stretch beyond 70.
        brzina -= 5f; //vrati nazad
    }

    IEnumerator AttackAnimacija()
    {
        // Plays the order Ruke2, Ruke3, Ruke1 twice at 0.07 s per frame, about 0.35 s in all, and
        // ends with Ruke1 active as the resting pose.
        Ruke1.SetActive(false);
        Ruke2.SetActive(true);
        Ruke3.SetActive(false);
        yield return new WaitForSeconds(0.07f);
        Ruke1.SetActive(false);
        Ruke2.SetActive(false);
        Ruke3.SetActive(true);
        yield return new WaitForSeconds(0.07f);
        Ruke1.SetActive(true);
        Ruke2.SetActive(false);
        Ruke3.SetActive(false);
        yield return new WaitForSeconds(0.07f);
        Ruke1.SetActive(false);
        Ruke2.SetActive(true);
        Ruke3.SetActive(false);
        yield return new WaitForSeconds(0.07f);
        Ruke1.SetActive(false);
        Ruke2.SetActive(false);
        Ruke3.SetActive(true);
        yield return new WaitForSeconds(0.07f);
        Ruke1.SetActive(true);
        Ruke2.SetActive(false);
        Ruke3.SetActive(false);
    }

    void LateUpdate()
    {
        if (krecise && krecise2)
        {
            // This is a local-space translation, so the same negative x step moves toward world +x
            // once KreniDesno has rotated the body 180 degrees.
            transform.Translate(new Vector3(-Time.deltaTime * brzina, 0, 0)); //krece se levo
        }
        else if (stajanje)
        {



        }

        // A 0.5 unit dead band on either side of the target stops repeated flipping.
        if (transform.position.x < Igrac.position.x - 0.5f && OkrenutLevo && krecise2)
        {
            OkreniSeDesno();
        }
        else if (transform.position.x > Igrac.position.x + 0.5f && OkrenutDesno && krecise2)
        {
            OkreniSeLevo();
        }

        // The distance is measured on x only; y and z differences are ignored.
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
        // Clearing OkrenutLevo now stops the turn from starting again on each frame of the 0.5 s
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
        // The rotation sets the walk direction; the mirrored part positions set how the parts look
        // after the turn.
        gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
        for (int i = 0; i < Delovi.Length; i++)
        {
            Delovi[i].localPosition = PozicijeKontra[i];
        }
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
        // Only dozvoljennapad2 is closed, so a target that stays in range is hit again every
        // AttackRate seconds.
        StartCoroutine(CekajPonovniAttack());

        dozvoljennastavak = true;
        krecise = false;
        StaniAnimacije();
        // The arm flip-book runs alongside the stopped walk; hits are not tied to its frames,
        // since the damage call follows at once.
        StartCoroutine(AttackAnimacija());
        Igrac.GetComponent<PomerajBrusa>().Damage(7);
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
        // Only the x component carries damage; it is truncated, so 6.8 deals 6.
        int steta = (int)poruka.x;

        Health -= steta;

        // nijeUmro stops more hits during the death routine from starting it a second time.
        if (Health <= 0 && nijeUmro)
        {
            nijeUmro = false;
            StartCoroutine(Umirem());
        }
        else if (Health <= 0 && !nijeUmro)
        {
            //radi nista
        }
        else if (Health < startniHealth / 2 + 1 && !Napukao) //pola
        {
            // Integer division makes the threshold startniHealth/2 + 1: with 20 it is 11, so the
            // crack appears at 10 or less; with 15 it is 8, so at 7 or less. That hit does not
            // also stagger.
            Napukao = true;
            Pukotina.SetActive(true);
        }
        else if (nijeUmro)
        {
            // Any other hit stops walking and attacking for pauzazaokret seconds.
            StartCoroutine(CekajINastavi());
        }
    }

    void OnEnable()
    {
        // Restarts the walk animation when the object is enabled again after Umirem.
        KreniAnimacije();
    }

    IEnumerator Umirem()
    {
        StaniAnimacije();

        // The parent must carry TestSkriptaZaKraj; the object detaches first and then reports to
        // it with 4.
        Transform tata = gameObject.transform.parent;
        gameObject.transform.parent = null;
        tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(4);

        //animacija smrti
        krecise2 = false;
        for (int i = 0; i < Delovi.Length; i++)
        {
            Delovi[i].gameObject.SetActive(false);
        }
        Splat.SetActive(true);
        // Emission is switched on and the object activated together; both are switched off again
        // after 2.9 s.
        zParcici.transform.particleSystem.enableEmission = true;
        zParcici.SetActive(true);

        yield return new WaitForSeconds(2.9f);

        zParcici.transform.particleSystem.enableEmission = false;
        zParcici.SetActive(false);

        // Waits one frame after the particles stop before the body is moved and its parts are
        // shown again.
        yield return null;

        transform.position = new Vector3(1000, transform.position.y, transform.position.z);

        for (int i = 0; i < Delovi.Length; i++)
        {
            Delovi[i].gameObject.SetActive(true);
        }

        // In endless mode, nivo 12, the object is reparented under TatkoZaEndless04oktropod and
        // held 1 s more before it is deactivated.
        if (endless)
        {
            gameObject.transform.parent = TatkoZaEndless.transform;
            yield return new WaitForSeconds(1f);
        }

        Splat.SetActive(false);
        zParcici.SetActive(false);
        // The field resets below follow with no yield, so they still run after the object is
        // deactivated.
        gameObject.SetActive(false);
        Napukao = false;
        Pukotina.SetActive(false);
        Health = startniHealth;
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
        // The check keeps a stagger that ends while the object is dying from making it walk again.
        if (nijeUmro) Nastavi();
    }
}
