/*
 * Moves and turns the player character from on-screen touch buttons or the keyboard, and handles
 * hits, death, revival and the heal and shield boosters. Start reads saved preferences (vibration,
 * booster counts, character choice), sets animation speeds and layers, and caches each body part's
 * position for both facings. Update turns input into the state stanje (0 idle, 1 walking, 2 stop
 * requested), which drives the speed Brzina and the start, walk and stop clips through Kreni and
 * Stani. Damage is blocked while either boolDamage (cleared by the shield coroutine) or
 * boolSacekajDamage (cleared by the post-hit pause) is false. At zero health it clears
 * Prati.ziiivje, which stops the camera and background from following.
 */
using UnityEngine;
using System.Collections;
using System;

public class PomerajBrusa : MonoBehaviour {
	
	/// <summary>
	/// Start overwrites this and maxHealth with 100 or 140, depending on the Karakter preference.
	/// </summary>
	public int Health = 100;	
	private int maxHealth = 100;
		
	public GameObject StitGame;
	public GameObject OziviEfekat;
	public GameObject ParticleHeal;
	
	public TextMesh booster2Crni;
	public TextMesh booster2Beli;
	public TextMesh booster1Crni;
	public TextMesh booster1Beli;
	public ZvuciSkriptaGlavna zvuci;
	
	/// <summary>
	/// Copied from ZaOruzjePucanjeMonstere.telefon in Start; it selects touch-button input over
	/// keyboard input in Update.
	/// </summary>
	private bool telefon;
	private TouchSense touchsense;
    /// <summary>
    /// Start resets it from the Vibration preference, where only a stored 1 turns it on; a missing
    /// key reads 0 and turns it off.
    /// </summary>
    public static bool vibracija = true;
	
	public GameObject HealthHUD;
	/// <summary>
	/// Per-weapon attack clip speeds, applied once in Start to the matching clips on dete.
	/// </summary>
	public float BrzinaABazookaBrus = 0.5f;
	public float BrzinaASikirica = 0.5f;
	public float BrzinaAflame = 0.5f;
	public float BrzinaALaserskiMac = 0.5f;
	public float BrzinaANoz = 0.5f;
	public float BrzinaAPistolj = 0.5f;
	public float BrzinaABacacPuska = 0.5f;
	public float BrzinaAPuskaLaser = 0.5f;
	public float BrzinaAstruja = 0.5f;
	public float BrzinaABuzdovan = 0.5f;
	/// <summary>
	/// The speed Brzina eases toward while walking; PromeniOruzje lowers it for some weapon
	/// indices.
	/// </summary>
	public float maxBrzina = 0.5f;
	private string[] animacije = {"BazookaBrus","sikirica","flame","Laserski mac","Laserski mac","noz","pistolj","BacacPuska","PuskaLaser","struja","sikirica"};	
	public float vremeIzmedjuMetaka = 0.5f;
	/// <summary>
	/// Damage subtracts Damages[Cudoviste], so the caller's index picks the hit strength; for
	/// example, index 2 removes 10 health.
	/// </summary>
	private int[] Damages = new int[] {7,7,10,3,8,8,4,5,6,8,5,8,6};
	/// <summary>
	/// boolDamage is false only while StitKorutina runs; boolSacekajDamage is false for the 0.7 s
	/// after each non-fatal hit.
	/// </summary>
	private bool boolDamage = true;
	private bool boolSacekajDamage = true;
	
	/// <summary>
	/// While tutorial is true, movement is limited to ±tutorijalfloat instead of ±95.5;
	/// DozvoliMaloDaljeDaIde widens that to 30 and ZavrsenTutorijal lifts it.
	/// </summary>
	private bool tutorial = true;
	private float tutorijalfloat = 10f;
	private int brojlevo = -1;
	private int brojdesno = -1;
	
	public Color[] Boje;
	public Material BrusMaterijal;
	public GameObject[] Delovi;   
	public GameObject[] Delovi2;
	public GameObject dete;    
	/// <summary>
	/// Update moves the body by half of this each frame along its local X axis.
	/// </summary>
	public float Brzina;

    /// <summary>
    /// Each turn sets one of these true and the other false; they are static, so other scripts can
    /// read the facing.
    /// </summary>
    public static bool OkrenutLevo;
    public static bool OkrenutDesno = true;
    /// <summary>
    /// 0 idle, 1 walking, 2 stop requested; Update turns 2 into 0 in the same frame after starting
    /// the stop clip.
    /// </summary>
    private int stanje;
	
	//ovo za tapovanje
	private bool pushtajWalk;
	public Transform DugmeLevo;
	public Transform DugmeDesno;
	/// <summary>
	/// In touch mode these are set by raycasts each frame; in keyboard mode they track whether A or
	/// D is held.
	/// </summary>
	private bool pritisnutolevo;
	private bool pritisnutodesno;
	/// <summary>
	/// True when right was the last button pressed alone, false when left was; with both held, the
	/// newly added direction wins.
	/// </summary>
	private bool poslednjelevo;
	private int i;
	/// <summary>
	/// Once true, Update and Damage do nothing until Ozivi clears it.
	/// </summary>
	private bool Samrt;
	/// <summary>
	/// Start shows this only during a short window around the turn of the year, read from the
	/// system clock.
	/// </summary>
	public GameObject Kapica;
	
	//pozicije delova tela koji se okrecu po Z Osi
	private Vector3[] PozicijaZDelovaStart;
	/// <summary>
	/// Mirrored positions for facing left: Y is negated for Delovi and Z is negated for Delovi2.
	/// </summary>
	private Vector3[] PozicijaZDelovaKontra;
	private Vector3[] PozicijaZDelovaStartZ;
	private Vector3[] PozicijaZDelovaKontraZ;
	private float vremeZadnjiHitac;
	
	void Start()
	{
		// Only a stored value of 1 enables vibration.
		if(PlayerPrefs.GetInt("Vibration")==1){
			vibracija = true;
		} else vibracija = false;
		
		touchsense = TouchSense.instance;
		telefon = ZaOruzjePucanjeMonstere.telefon;
		
		// Booster counts persist in PlayerPrefs, and both the white and black text meshes show the
		// same number.
		brojboostera1 = PlayerPrefs.GetInt("booster1");
		booster1Beli.text = brojboostera1.ToString();
		booster1Crni.text = brojboostera1.ToString();
		brojboostera2 = PlayerPrefs.GetInt("booster2");
		booster2Beli.text = brojboostera2.ToString();
		booster2Crni.text = brojboostera2.ToString();
		boolDamage = true;
		boolSacekajDamage = true;
		boolboosterHeal = false;
		boolboosterStit = false;
		
		//odabir materijala
		if(PlayerPrefs.GetInt("Karakter")==1){
			BrusMaterijal.mainTexture = Resources.Load("Karakteri/Brus-Vilis") as Texture;
			maxHealth=100;
			Health=100;
		}
		else {
			BrusMaterijal.mainTexture = Resources.Load("Karakteri/Stiven-Sigal") as Texture;
			maxHealth=140;
			Health=140;
			Delovi2[25].SetActive(true);
		}
		
		    // Start facing right, to match the start positions cached below.
		    OkrenutLevo = false;
            OkrenutDesno = true;

			dete.animation["BazookaBrus"].speed=BrzinaABazookaBrus;				
			dete.animation["sikirica"].speed=BrzinaASikirica;
			dete.animation["flame"].speed=BrzinaAflame;
			dete.animation["Laserski mac"].speed=BrzinaALaserskiMac;
			dete.animation["noz"].speed=BrzinaANoz;
			dete.animation["pistolj"].speed=BrzinaAPistolj;
			dete.animation["BacacPuska"].speed=BrzinaABacacPuska;
			dete.animation["PuskaLaser"].speed=BrzinaAPuskaLaser;
			dete.animation["struja"].speed=BrzinaAstruja;
			dete.animation["Buzdovan"].speed=BrzinaABuzdovan;
		
		PozicijaZDelovaStart = new Vector3[Delovi.Length];
		PozicijaZDelovaKontra = new Vector3[Delovi.Length];
		PozicijaZDelovaStartZ = new Vector3[Delovi2.Length];
		PozicijaZDelovaKontraZ = new Vector3[Delovi2.Length];
		// The positions are captured here before any turn, because OkreniLevo overwrites
		// localPosition.
		for (int i = 0; i < Delovi.Length; i++){
			//pamtimo pocetne pozicije delova tela u odnosu na centar tela na kom ulevo/udesno
			PozicijaZDelovaStart[i] = Delovi[i].transform.localPosition;
		}
		for (int i = 0; i < Delovi.Length; i++){			
			//pravimo pozicije delova tela za suprotan pravac iskljucivo u Y osi
			PozicijaZDelovaKontra[i] = new Vector3(Delovi[i].transform.localPosition.x, -Delovi[i].transform.localPosition.y, Delovi[i].transform.localPosition.z);
		}			
		for (int i = 0; i < Delovi2.Length; i++){
			//pamtimo pocetne pozicije delova tela koji se okrecu i po Z osi u odnosu na centar tela na kom ulevo/udesno
			PozicijaZDelovaStartZ[i] = Delovi2[i].transform.localPosition;
		}
		for (int i = 0; i < Delovi2.Length; i++){			
			//pravimo pozicije delova tela koji se okrecu i po Z osi za suprotan pravac iskljucivo u Z osi
			PozicijaZDelovaKontraZ[i] = new Vector3(Delovi2[i].transform.localPosition.x, Delovi2[i].transform.localPosition.y, -Delovi2[i].transform.localPosition.z);
		}
		
        // The locomotion clips share layer 1; the hit clip on layer 5 plays over them.
        dete.animation["walkNovi"].layer = 1;
        dete.animation["walkNovi"].speed = 4;
        dete.animation["kreninovi"].layer = 1;
        dete.animation["staninovi"].layer = 1;
		dete.animation["pogodjen"].layer = 5;
		dete.animation["noz"].layer = 2;
		
		PodesiCrveniOkvir();
		
		// The cap is active after the 20th day of month 12 or before the 5th day of month 1.
		if(System.DateTime.Now.Month==12)
		{
			if(System.DateTime.Now.Day>20){
				Kapica.SetActive(true);
			}
			else Kapica.SetActive(false);
		}
		else
		{
			if(System.DateTime.Now.Month==1)
			{
				if(System.DateTime.Now.Day<5){
					Kapica.SetActive(true);
				}
				else Kapica.SetActive(false);
			}
			else Kapica.SetActive(false);
		}

	}//end of Start
	
	void Update()
	{
		if(!Samrt)
		{
			if (telefon)
			{
				//ovde je kasnija magika za pomeranje
				if (Input.touchCount == 0 && stanje !=0)
				{
					stanje = 2;
					pushtajWalk = false;
				}
				else
				{	
					// Each touch is raycast from the main camera, and a hit on a button's collider
					// marks it pressed for this frame only.
					for( i = 0; i < Input.touchCount; i++)
					{
						RaycastHit hit;
						Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
						if(Physics.Raycast (ray, out hit))
						{	
							if(hit.transform == DugmeLevo.transform)
							{
								pritisnutolevo = true;
							}
							if(hit.transform == DugmeDesno.transform)
							{
								pritisnutodesno = true;
							}
						}		
					}
				}
                if (pritisnutodesno && pritisnutolevo)
				{
                    if (poslednjelevo) //ima preferenciju desno
					{
						if (OkrenutDesno)
						{
							OkreniLevo();
						}
					else if (stanje != 1)
						{
							stanje = 1;
							StartCoroutine(Kreni());
						}
					}
					else if(!poslednjelevo) //ima preferenciju levo
					{
						if(OkrenutLevo)
						{
							OkreniDesno();
						}
					else if(stanje != 1)
						{
							stanje = 1;
							StartCoroutine(Kreni());
						}
					}
				}
				else if (pritisnutodesno)
				{
					// A lone right press is remembered; the character turns if facing left,
					// otherwise it starts walking.
					poslednjelevo = true;
					if(OkrenutLevo)
					{
						OkreniDesno();
					}
					else if(stanje != 1)
					{
						stanje = 1;
						StartCoroutine(Kreni());
					}
				}
				else if(pritisnutolevo)
				{
					poslednjelevo = false;
					if(OkrenutDesno)
					{
						OkreniLevo();
					}
				else if(stanje != 1)
					{
						stanje = 1;
						StartCoroutine(Kreni());
					}

				}
				else if(stanje !=0)
				{
					stanje = 2;
					pushtajWalk = false;
				}
				
				// Cleared so that the next frame's raycasts decide again.
				pritisnutolevo = false;
				pritisnutodesno = false;
			}
			else
			{
				// In keyboard mode, H nearly freezes game time and G restores it.
				if(Input.GetKeyUp(KeyCode.H))
				{
					Time.timeScale = 0.00001f;
				}
				if(Input.GetKeyUp(KeyCode.G))
				{
					Time.timeScale = 1f;
				}
			
			
			if(Input.GetKeyDown(KeyCode.D))
			{
				pritisnutodesno = true;
				if(OkrenutLevo)
				{
					OkreniDesno();
				}
				else
				{
                    StartCoroutine(Kreni());
					stanje = 1;
				}
			}
			// Releasing D stops the character unless A is still held; in that case it turns left,
			// and OkreniLevo also starts walking.
			if(Input.GetKeyUp(KeyCode.D))
			{
				if(!pritisnutolevo)
				{
					stanje = 2;
					pushtajWalk = false;
				}
				else
				{
					if(OkrenutDesno) OkreniLevo();
				}
				 pritisnutodesno = false;					
			}
			
			if(Input.GetKeyDown(KeyCode.A))
			{
				pritisnutolevo = true;
				if(OkrenutDesno)
				{
					OkreniLevo();
				}
				else
				{
                    StartCoroutine(Kreni());
					stanje = 1;
				}
			}
			if(Input.GetKeyUp(KeyCode.A))
			{	
				if(!pritisnutodesno)
				{
					stanje = 2;
					pushtajWalk = false;
				}
				else
				{
					if(OkrenutLevo)	OkreniDesno();
				}
				pritisnutolevo = false;					
			}
			}
			
			
			// Walking closes 15.15% of the gap to maxBrzina each frame, so from 0 toward 0.5 the
			// first frame gives about 0.076. Stopping subtracts 0.1515 per frame, so from 0.5 it
			// reaches 0 in 4 frames; neither step uses frame time.
			if(stanje == 1) Brzina = Mathf.Lerp(Brzina,maxBrzina,0.1515F);
	        if(stanje == 0) Brzina = Mathf.MoveTowards(Brzina,0,0.1515F);
	        if(stanje == 2)
	        {
	            Brzina = Mathf.MoveTowards(Brzina,0,0.1515F);
				StartCoroutine(Stani());
				stanje = 0;
	        }
			
			
			
			// Replays the walk loop whenever it ends while walking is allowed.
			if(pushtajWalk && !dete.animation.IsPlaying("walkNovi"))
	        {
	            dete.animation.Play("walkNovi");
	        }	
	
			if(!tutorial){
				// Turning left rotates the body 180° about Y, so the same positive local Translate
				// moves it left. For example, at x 10 during the tutorial, facing right no longer
				// moves, but facing left does.
				if((gameObject.transform.position.x < 95.5f) && OkrenutDesno) gameObject.transform.Translate(new Vector3(Brzina/2,0,0));
				else if((gameObject.transform.position.x > -95.5f) && OkrenutLevo) gameObject.transform.Translate(new Vector3(Brzina/2,0,0));
			}
			else
			{
				if((gameObject.transform.position.x < tutorijalfloat) && OkrenutDesno) gameObject.transform.Translate(new Vector3(Brzina/2,0,0));
				else if((gameObject.transform.position.x > -tutorijalfloat) && OkrenutLevo) gameObject.transform.Translate(new Vector3(Brzina/2,0,0));
			}
		}
	}//end of Update
			
			public GameObject tempZaAnimaciju;
			public TextMesh poruka;
			
			/// <summary>
			/// Sets the walking top speed and the walk clip speed together. In most cases the clip
			/// speed is eight times maxBrzina (e.g. 0.45 with 3.6); any index not listed changes
			/// nothing.
			/// </summary>
			public void PromeniOruzje(int weapon)
			{
				switch(weapon)
				{
					case 0: maxBrzina = 0.5F;
							dete.animation["walkNovi"].speed = 4;
					break;
					case 1: maxBrzina = 0.45F;
							dete.animation["walkNovi"].speed = 3.6F;
					break;
					case 2: maxBrzina = 0.5F;
							dete.animation["walkNovi"].speed = 4;
					break;
					case 3: maxBrzina = 0.4F;
							dete.animation["walkNovi"].speed = 3.2F;
					break;					
					case 4: maxBrzina = 0.5F;					
							dete.animation["walkNovi"].speed = 4;
					break;
					case 5: maxBrzina = 0.45F;
							dete.animation["walkNovi"].speed = 3.6F;
					break;
					case 6: maxBrzina = 0.35F;
							dete.animation["walkNovi"].speed = 2.8F;
					break;
					case 7: maxBrzina = 0.25F;
							dete.animation["walkNovi"].speed = 2;
					break;
					case 8: maxBrzina = 0.25F;
							dete.animation["walkNovi"].speed = 2;
					break;
					case 9: maxBrzina = 0.4F;
							dete.animation["walkNovi"].speed = 3.2F;
					break;
					case 10: maxBrzina = 0.3F;
							dete.animation["walkNovi"].speed = 2.6F;
					break;
				}
			}
			
			//okrecemo lika udesno
        public void OkreniDesno()
		{
			// Facing right restores rotation 0 and the cached start positions, then always begins
			// walking.
			gameObject.transform.rotation = Quaternion.Euler(0,0,0);
			for (int i = 0; i < Delovi.Length; i++){				
				Delovi[i].transform.localPosition = PozicijaZDelovaStart[i];
			}
			for (int i = 0; i < Delovi2.Length; i++){				
				Delovi2[i].transform.localPosition = PozicijaZDelovaStartZ[i];
			}
			
            OkrenutLevo = false;
            OkrenutDesno = true;
            StartCoroutine(Kreni());
			stanje = 1;
		}//end of OkreniDesno
		
        //okrecemo lika ulevo
        public void OkreniLevo()
		{
			// Facing left rotates 180° about Y and moves the parts to their mirrored positions,
			// then begins walking.
			gameObject.transform.rotation = Quaternion.Euler(0,180,0);			
			for(int i = 0; i < Delovi.Length; i++){				
				Delovi[i].transform.localPosition = PozicijaZDelovaKontra[i];
			}
			for(int i = 0; i < Delovi2.Length; i++){				
				Delovi2[i].transform.localPosition = PozicijaZDelovaKontraZ[i];
			}				
			
            OkrenutDesno = false;
            OkrenutLevo = true;
            StartCoroutine(Kreni());
			stanje = 1;
		}//end of OkreniLevo
		
		
		
        /// <summary>
        /// Plays the start clip, and after 0.17 s enables the walk loop only if still walking, so a
        /// quick release does not leave the walk running.
        /// </summary>
        IEnumerator Kreni()
        {
			dete.animation["kreninovi"].speed = 1;
            dete.animation.Play("kreninovi");
            yield return new WaitForSeconds(0.17f);
			if (stanje==1) pushtajWalk = true;			
        }
        
        //zaustavljamo ga
        IEnumerator Stani()
        {
            // Only plays the stop clip; nothing waits on the delay that follows.
            dete.animation.Play("staninovi");
            yield return new WaitForSeconds(0.17f);
        }//end of Stani
			
			
		//lik je pogodjen
		public void Damage(int Cudoviste)
		{
			// Both flags must be true: boolDamage is cleared for the whole shield,
			// boolSacekajDamage for the 0.7 s window after each hit; a dead player takes no hits.
			if(boolDamage && boolSacekajDamage && !Samrt){
				dete.animation.Play("pogodjen");		
					
				// Health can go below zero: 5 health hit with index 2 gives -5, which counts as
				// death.
				Health -= Damages[Cudoviste];												
				zvuci.KadGaPovredeFja();
				
				//ako je kraj igre				
				if(Health<=0 && !Samrt){
					Prati.ziiivje = false;
					HealthHUD.SendMessage("PromeniHealth",Health);
					// The body is parented at its current x to tempZaAnimaciju with zero local
					// position, so the death clips move it from there.
					tempZaAnimaciju.transform.position = new Vector3(gameObject.transform.position.x,0,0);
					gameObject.transform.parent = tempZaAnimaciju.transform;
					gameObject.transform.localPosition = Vector3.zero;
					boolSacekajDamage = true;
					Samrt=true;
					
					//malo mi je cudno ali mora, za animaciju umiranja					
					Time.timeScale = 0.001F;
					gameObject.transform.animation["UmireDesno"].speed = 1000;
					gameObject.transform.animation["UmireLevo"].speed = 1000;
					if(OkrenutDesno) gameObject.transform.animation.Play("UmireDesno");
					else gameObject.transform.animation.Play("UmireLevo");
					if(PlayerPrefs.GetInt("Sounds")==1)
					{
						zvuci.Umreo();
					}
					
					// WaitForSeconds uses scaled time, so at scale 0.001 the 0.0025 s texture swap
					// lasts about 2.5 real seconds.
					StartCoroutine(VratiMaterijalNaIgraca());
					
					//obavestavamo da je umro
					GameObject.Find("UmreoEkran").SendMessage("Umreo");
					GameObject.Find("KontrolerZaOruzja").SendMessage("PrekiniPadanje");

				// The 0.001 s wait inside it lasts about one real second at this time scale.
				StartCoroutine(CrveniOkvirSmrt());
				}
				else
				{
					zvuci.KadGaPovredeFja();
					HealthHUD.SendMessage("PromeniHealth",Health);			//u "Glavna2" Scena na HealthCeo
					StartCoroutine(SacekajIOmoguciDamage());
				}
				
					if(vibracija){
						touchsense.playBuiltinEffect(26);
					}
			}
		} //end OfDamage
			
		IEnumerator VratiMaterijalNaIgraca()
		{
			if(PlayerPrefs.GetInt("Karakter")==1){
				BrusMaterijal.mainTexture = Resources.Load("Karakteri/Brus-Vilis-2") as Texture;
			}
			else BrusMaterijal.mainTexture = Resources.Load("Karakteri/Stiven-Sigal-2") as Texture;
			
			yield return new WaitForSeconds(0.0025f);
			
			if(PlayerPrefs.GetInt("Karakter")==1){
				BrusMaterijal.mainTexture = Resources.Load("Karakteri/Brus-Vilis") as Texture;
			}
			else BrusMaterijal.mainTexture = Resources.Load("Karakteri/Stiven-Sigal") as Texture;
		}
		
		
		/// <summary>
		/// Blocks damage for 0.7 s in total, showing the red frame for the first 0.3 s.
		/// </summary>
		IEnumerator SacekajIOmoguciDamage()
		{
			boolSacekajDamage = false;
			CrveniOkvir.SetActive(true);
			yield return new WaitForSeconds(0.3f);
			CrveniOkvir.SetActive(false);
			yield return new WaitForSeconds(0.4f);
			boolSacekajDamage = true;
		}
			
			IEnumerator Pogodjen(int Cudoviste)
			{				
				// Tints the material with Boje[Cudoviste] for 0.15 s.
				BrusMaterijal.color = Boje[Cudoviste];
				yield return new WaitForSeconds(0.15F);
				BrusMaterijal.color = Color.white;
			}
			
			
		/***************  BOOSTER HEAL SKRIPTA *****************/
		
		IEnumerator KorutinaZaPoruku1(string t)
		{
			// Clears the text after 3 s only if it is unchanged, so a newer message is not erased.
			poruka.text = t;
			yield return new WaitForSeconds(3F);
			if(poruka.text==t) poruka.text=string.Empty;
		}
				
		IEnumerator HealParticle()
		{
			ParticleHeal.SetActive(true);
			yield return new WaitForSeconds(2);
			ParticleHeal.SetActive(false);
		}
		
		public static bool boolboosterHeal;
		private int brojboostera1;
		/// <summary>
		/// Adds 50 health, capped at maxHealth: 120 of 140 becomes 140, and 30 of 100 becomes 80.
		/// The count is decremented and saved.
		/// </summary>
		public void HealUjSe()
		{
			if(brojboostera1>0 && boolboosterHeal==false)
			{
				boolboosterHeal = true;
				brojboostera1 = brojboostera1-1;
				StartCoroutine(HealParticle());
				PlayerPrefs.SetInt("booster1",brojboostera1);
				booster1Beli.text = brojboostera1.ToString();
				booster1Crni.text = brojboostera1.ToString();
				
				int s = Health+50;
				if(s>maxHealth) s = maxHealth;
				
				StartCoroutine(KorutinaZaPoruku1("Heal-ovao se sa prethodne energije : "+Health+", na energiju : "+s));
				if( (Health+50) > maxHealth) Health = maxHealth;
					else Health = Health+50;
				HealthHUD.SendMessage("PromeniHealth",Health);
				boolboosterHeal = false;
			}
			else
			{
				// With no health boosters left, ProveriBoostere shows a message if the saved count
				// is below 1.
				if(boolboosterHeal)
				{
					return;
				}
				ProveriBoostere(1);
			}
		}
		
		/**************** BOOSTER STIT SKRIPTA ***************/
		
		public static bool boolboosterStit;
		private int brojboostera2;
		public GameObject ObavestenjeBoosterStit;
		public GameObject PivotZaBarBoosterStit;
		private Vector3 skalaZaPivotBoosterStit;
		private float desetideobara;
		public GameObject PivotZaBoosterMacevi;
		public GameObject PivotZaBoosterStit;
		
		public void Stit()
		{
			// Requires a booster and no active shield, since boolDamage is false while a shield
			// runs.
			if(brojboostera2>0 && boolDamage)
			{
				boolboosterStit = true;
				StitGame.SetActive(true);
				brojboostera2 = brojboostera2-1;
				booster2Beli.text = brojboostera2.ToString();
				booster2Crni.text = brojboostera2.ToString();
				PlayerPrefs.SetInt("booster2",brojboostera2);
				StartCoroutine(StitKorutina());
			}
			else
			{
				if(boolboosterStit)
				{
					return;
				}
				ProveriBoostere(2);
			}
		}
		
		/// <summary>
		/// i selects which saved count (booster1, booster2 or booster3) to check; a message appears
		/// only when that count is below 1.
		/// </summary>
		public void ProveriBoostere(int i)
		{
			if(i==1){
				if(PlayerPrefs.GetInt("booster1")<1) StartCoroutine(KorutinaZaPoruku1("nema vise health boostera"));
			}
			else if(i==2){
				if(PlayerPrefs.GetInt("booster2")<1) StartCoroutine(KorutinaZaPoruku1("nema vise stit boostera"));
			}
			else if(i==3){
				if(PlayerPrefs.GetInt("booster3")<1) StartCoroutine(KorutinaZaPoruku1("nema vise macevi boostera"));
			}
		}
		
		public GameObject Tutorijal;
		/// <summary>
		/// Lasts 10 seconds and shrinks the bar by one tenth each second. For example, a full x
		/// scale of 5 gives 5, 4.5, … 0.5, then 0.
		/// </summary>
		IEnumerator StitKorutina()
		{			
			PivotZaBoosterStit.transform.localPosition = new Vector3(3.16f,0,0);
			
			// The full scale is recorded only when x is above 1; otherwise the scale saved on an
			// earlier run is restored first.
			if(PivotZaBarBoosterStit.transform.localScale.x>1) skalaZaPivotBoosterStit = PivotZaBarBoosterStit.transform.localScale;
			else PivotZaBarBoosterStit.transform.localScale = skalaZaPivotBoosterStit;			
			desetideobara = skalaZaPivotBoosterStit.x/10;
			
			// While the sword booster is active, its icon slides aside and the shield icon takes
			// the farther slot.
			if(ZaOruzjePucanjeMonstere.boolboosterMacevi){
				PivotZaBoosterMacevi.animation.Play("Levo");
				PivotZaBoosterStit.transform.localPosition = new Vector3(7.47f,0,0);
			}
			
			ObavestenjeBoosterStit.animation.Play("StitSpusti");
			boolDamage = false;					//ovde nam je iskljucen damage
			
			for(int i=0;i<10;i++){
				PivotZaBarBoosterStit.transform.localScale = new Vector3( (skalaZaPivotBoosterStit.x - i*desetideobara) , skalaZaPivotBoosterStit.y, skalaZaPivotBoosterStit.z);
				yield return new WaitForSeconds(1);
			}
			
			PivotZaBarBoosterStit.transform.localScale = new Vector3(0 , skalaZaPivotBoosterStit.y,skalaZaPivotBoosterStit.z);
			yield return new WaitForSeconds(0.2f);
			ObavestenjeBoosterStit.animation.Play("StitPodigni");
			
			if(ZaOruzjePucanjeMonstere.boolboosterMacevi){
				PivotZaBoosterMacevi.animation.Play("vratiNaSredinu");
			}
			
			boolDamage = true;					//ovde nazad palimo damage
			StitGame.SetActive(false);
			boolboosterStit = false;
		}//Kraj StitKorutine
		
		
		/************** BOOSTER OZIVI SE SKRIPTA ***************/
		
		IEnumerator PustiEfekat()
		{
			OziviEfekat.transform.position = transform.position;
			OziviEfekat.transform.GetChild(0).gameObject.SetActive(true);
			yield return new WaitForSeconds(1);
			OziviEfekat.transform.GetChild(0).gameObject.SetActive(false);
		}
		
		public void Ozivi()
		{
			// Clears death and resets health to 100, regardless of which character was chosen.
			StartCoroutine(PustiEfekat());
			
			Samrt=false;
			Health = 100;
			HealthHUD.SendMessage("PromeniHealth",Health);
		}
		
		/************ Crveni Okvir za Kad te udari **************/
		
		private Vector3 pozicijaLevo;
		public GameObject CrveniOkvir;
		public Transform OkvirLevo;
		public Transform OkvirDesno;
		/// <summary>
		/// Places the frame's edges 0.975 world units inside the left and right screen edges; the
		/// right piece takes its y and z from the left piece.
		/// </summary>
		private void PodesiCrveniOkvir()
		{
			pozicijaLevo = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0));
			OkvirLevo.position = new Vector3(pozicijaLevo.x+0.975f,OkvirLevo.position.y,OkvirLevo.position.z);
			pozicijaLevo = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0));
			OkvirDesno.position = new Vector3(pozicijaLevo.x-0.975f,OkvirLevo.position.y,OkvirLevo.position.z);
		}
		IEnumerator CrveniOkvirSmrt()
		{
			CrveniOkvir.SetActive(true);
			yield return new WaitForSeconds(0.001f);
			CrveniOkvir.SetActive(false);
		}
		
		/// <summary>
		/// Extends the tutorial walking range to ±30.
		/// </summary>
		public void DozvoliMaloDaljeDaIde()
		{
			tutorijalfloat = 30;
		}
		
		public void ZavrsenTutorijal()
		{
			tutorial = false;
		}
}
