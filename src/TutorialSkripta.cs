/*
 * Runs a first-launch tutorial that unlocks the on-screen buttons one step at a time and then
 * hands play to the normal spawners. Start checks the "Tutorial" PlayerPrefs key. When the key is
 * absent, Start locks every button except left and right and points arrows at those two. Update
 * raycasts touches and advances a chain of bool flags: move, pick up the falling crate, shoot,
 * then weapon swap once UbijeniM runs, then the three boosters in order, which starts the timed
 * HUD walkthrough. KrajTutorijala restores everything and deactivates this object; it is reached
 * at the end of the walkthrough, from the skip button, or straight from Start.
 */
using UnityEngine;
using System.Collections;

public class TutorialSkripta : MonoBehaviour
{
	public GameObject ObjekatZaInstanciranjeMonstera;
	public GameObject ObjekatZaInstanciranjeOruzja;
	public GameObject ObjekatZaOruzjaPucanjeMonstere;
	public GameObject Igrac;
	public Transform TatkoNaOruzja;
	public GameObject tutorialKutija;
	public GameObject tutorialNeprijatelj;
	GameObject oruzje;
	GameObject monster;
	/// <summary>
	/// Spawn point of the tutorial crate; only x is rewritten per spawn, so the crate always starts
	/// at y 0, z -48.
	/// </summary>
	Vector3 pozicija = new Vector3 (0, 00, -48);
	/// <summary>
	/// Local offset that lifts a pointer arrow 3 units above the button it was moved onto.
	/// </summary>
	Vector3 maloNaGore = new Vector3(0, 3, 0);
	Vector3 maloNaDole = new Vector3(0,-2,0);
	Vector3 malomanjeNaGore = new Vector3(0,2,0);
	Vector3 maloNaLevo = new Vector3(-3,0,0);
	/// <summary>
	/// Depth at which the tutorial monsters are spawned.
	/// </summary>
	float DonjaGranicaZ = -39f; 

	Vector3 pozicijaM = new Vector3(0, 0, 0);
	public Transform DugmeLevo;
	public Transform DugmeDesno;
	public Transform DugmePucaj;
	public Transform DugmeMenjajOruzja;
	public Transform DugmeBoosterMacevi;
	public Transform DugmeBoosterStit;
	public Transform DugmeBoosterHeal;
	public GameObject DugmeSkipTutorial;

	/// <summary>
	/// Step flags, each set once and never cleared. Every step in Update checks the previous step's
	/// flag and its own, so each step fires only once and only in order. kliknuolevo is set by
	/// either the left or the right button.
	/// </summary>
	bool kliknuolevo;
	bool kliknuodesno;
	bool kliknuopucaj;
	bool kliknuomenjaj;
	bool kliknuoboostermacevi;
	bool kliknuoboosterstit;
	bool kliknuoboosterheal;
	bool skupiooruzje;

	float pozicijaIgracaUDatomTrenutku;


	public GameObject StrelicaZaLevo;
	public GameObject StrelicaZaDesno;
	public GameObject StrelicaZaPucaj;
	public GameObject StrelicaZaMenjajOruzje;
	public GameObject StrelicaZaBoosterMacevi;
	public GameObject StrelicaZaBoosterStit;
	public GameObject StrelicaZaBoosterHealth;
	public GameObject StrelicaZaSkupi;
	public GameObject StrelicaZaEnergiju;
	public GameObject StrelicaZaAmmo;
	public GameObject StrelicaZaMonstersCount;
	public TextMesh TekstKlikniLevoDesno;
	public TextMesh TekstKlikniPucaj;
	public TextMesh TekstKlikniMenjaj;
	public TextMesh TekstKlikniBooster;
	public TextMesh TekstKlikniSkupi;
	public TextMesh TekstHUDEnergija;
	public TextMesh TekstHUDAmmo;
	public TextMesh TekstHUDMonstersCount;
	
	public GameObject Dijalog;

	bool ubijenimonsteri;
	bool hudtutorijal;
	bool kliknuonaskiptut;
	/// <summary>
	/// Set by the skip: the tutorial monsters left alive.
	/// </summary>
	int tempBrojNeubijenih;

	bool napravljenooruzje;

	public TextMesh booster3Beli;
	public TextMesh booster3Crni;
	public TextMesh booster2Beli;
	public TextMesh booster2Crni;
	public TextMesh booster1Beli;
	public TextMesh booster1Crni;


	// Use this for initialization
	void Start ()
	{
		// An absent key means the tutorial was never finished; KrajTutorijala writes the key, so
		// later runs take the else branch.
		if(!PlayerPrefs.HasKey("Tutorial"))
		{

		// Physics.Raycast skips disabled colliders, so turning these off keeps the buttons
		// untouchable until their step enables them.
		DugmeBoosterMacevi.transform.collider.enabled = false;
			DugmeBoosterStit.transform.collider.enabled = false;
			DugmeBoosterHeal.transform.collider.enabled = false;
			DugmePucaj.transform.collider.enabled = false;
			DugmeMenjajOruzja.transform.collider.enabled = false;
			StrelicaZaLevo.SetActive (false);
			StrelicaZaPucaj.SetActive (false);
			StrelicaZaMenjajOruzje.SetActive (false);
			StrelicaZaBoosterMacevi.SetActive (false);
			StrelicaZaBoosterStit.SetActive (false);
			StrelicaZaBoosterHealth.SetActive (false);
			StrelicaZaSkupi.SetActive (false);
		// The HUD arrows ride with the camera so they stay over the HUD as the view moves.
		StrelicaZaEnergiju.transform.parent = Camera.main.transform;
		StrelicaZaAmmo.transform.parent = Camera.main.transform;
		StrelicaZaMonstersCount.transform.parent = Camera.main.transform;


		StrelicaZaEnergiju.SetActive (false);
		StrelicaZaAmmo.SetActive (false);
		StrelicaZaMonstersCount.SetActive (false);
		TekstHUDEnergija.gameObject.SetActive (false);
		TekstHUDAmmo.gameObject.SetActive (false);
		TekstHUDMonstersCount.gameObject.SetActive (false);

		TekstKlikniLevoDesno.gameObject.SetActive (true);
		TekstKlikniPucaj.gameObject.SetActive (false);
		TekstKlikniMenjaj.gameObject.SetActive (false);
		TekstKlikniBooster.gameObject.SetActive (false);
		TekstKlikniSkupi.gameObject.SetActive (false);

				// Each arrow is placed on its button, lifted 3 units in its own space by
				// Translate, then parented so it follows the button.
				StrelicaZaDesno.transform.position = DugmeDesno.transform.position;
				StrelicaZaDesno.transform.Translate (maloNaGore);
				StrelicaZaDesno.transform.parent = DugmeDesno.transform;
				StrelicaZaDesno.SetActive (true);

				StrelicaZaLevo.transform.position = DugmeLevo.transform.position;

				StrelicaZaLevo.transform.Translate (maloNaGore);
				StrelicaZaLevo.transform.parent = DugmeLevo.transform;
				StrelicaZaLevo.SetActive (true);

				ObjekatZaOruzjaPucanjeMonstere.SendMessage ("Tutorijal");

				Dijalog.transform.parent = Camera.main.transform;

				// Shows the dialog one second later rather than at once.
				StartCoroutine(UkljuciDijalog());
		}
		else 
		{
			KrajTutorijala();
		}
	}

	/// <summary>
	/// Moves from the shooting step to the weapon swap step. This is the only place kliknuopucaj
	/// and ubijenimonsteri are set, so the swap button and every booster step after it stay locked
	/// until this runs.
	/// </summary>
	void UbijeniM()
	{
		ubijenimonsteri=true;
		StrelicaZaPucaj.SetActive (false);

		StrelicaZaMenjajOruzje.transform.position = DugmeMenjajOruzja.transform.position;
		
		StrelicaZaMenjajOruzje.transform.Translate (maloNaGore);
		StrelicaZaMenjajOruzje.transform.parent = DugmeMenjajOruzja.transform;
		StrelicaZaMenjajOruzje.SetActive (true);

		TekstKlikniPucaj.gameObject.SetActive (false);
		TekstKlikniMenjaj.gameObject.SetActive (true);

		DugmeMenjajOruzja.transform.collider.enabled = true;
		kliknuopucaj=true;
	}

	IEnumerator UkljuciDijalog()
	{
				yield return new WaitForSeconds(1f);	
				Dijalog.SetActive(true);	
	}

	IEnumerator Cekaj2sek()
	{
				yield return new WaitForSeconds(2f);
				}


	/// <summary>
	/// Ends the tutorial from Start on a later run, from the skip button, or from the end of
	/// HUDTutorijal. Every button collider is re-enabled. Each arrow and the dialog are parented
	/// back under this object, so deactivating it at the end hides them too instead of leaving them
	/// on buttons or the camera.
	/// </summary>
	void KrajTutorijala()
	{
		ObjekatZaOruzjaPucanjeMonstere.SendMessage("ZavrsenTutorijal");
		PlayerPrefs.DeleteKey ("GledaTPonovo");
		Igrac.SendMessage ("ZavrsenTutorijal");

		// Stored so that Start comes straight here next time.
		PlayerPrefs.SetInt("Tutorial",1);

		DugmeBoosterMacevi.transform.collider.enabled = true;
		DugmeBoosterStit.transform.collider.enabled = true;
		DugmeBoosterHeal.transform.collider.enabled = true;
		DugmePucaj.transform.collider.enabled = true;
		DugmeMenjajOruzja.transform.collider.enabled = true;

		StrelicaZaLevo.transform.parent = this.gameObject.transform;
		StrelicaZaPucaj.transform.parent = this.gameObject.transform;
		StrelicaZaMenjajOruzje.transform.parent = this.gameObject.transform;
		StrelicaZaBoosterMacevi.transform.parent = this.gameObject.transform;
		StrelicaZaBoosterStit.transform.parent = this.gameObject.transform;
		StrelicaZaBoosterHealth.transform.parent = this.gameObject.transform;
		StrelicaZaSkupi.transform.parent = this.gameObject.transform;
		StrelicaZaDesno.transform.parent = this.gameObject.transform;
		StrelicaZaEnergiju.transform.parent = this.gameObject.transform;
		StrelicaZaAmmo.transform.parent = this.gameObject.transform;
		StrelicaZaMonstersCount.transform.parent = this.gameObject.transform;

		ObjekatZaInstanciranjeMonstera.SetActive(true);	
		ObjekatZaInstanciranjeOruzja.SetActive (true);


		Dijalog.transform.parent = this.gameObject.transform;
		DugmeSkipTutorial.SetActive (false);

		// Only after a skip is the monster spawner told how many tutorial monsters were still
		// alive.
		if(kliknuonaskiptut==true)
		{
			ObjekatZaInstanciranjeMonstera.SendMessage("ZakrpaZaTutorial",tempBrojNeubijenih);
		}

		this.gameObject.SetActive (false);
	
	}

	void Update ()
	{
	
		// Every touch, in any phase, is raycast each frame. Several step checks can run for one
		// hit, but their flags keep each step to a single firing.
		for (int i=0;i<Input.touchCount;i++) {
		RaycastHit touch;
			Ray ray = Camera.main.ScreenPointToRay( Input.GetTouch(i).position );
						if (Physics.Raycast(ray, out touch))
						{
					// Right and left do the same thing; whichever is touched first spawns the
					// crate and locks both out.
					if (touch.transform==DugmeDesno.transform && !kliknuolevo) 
						{
							kliknuolevo=true;

							StrelicaZaDesno.SetActive(false);
							StrelicaZaLevo.SetActive(false);
								
									TekstKlikniLevoDesno.gameObject.SetActive(false);

							NapraviOruzje();
							}
				 
					if (touch.transform==DugmeLevo.transform && !kliknuolevo) 
						{
							kliknuolevo=true;
							StrelicaZaDesno.SetActive(false);
							StrelicaZaLevo.SetActive(false);
							
									TekstKlikniLevoDesno.gameObject.SetActive(false);

							NapraviOruzje();
						}


				// Needs kliknuopucaj, so this step waits for UbijeniM.
				if (touch.transform==DugmeMenjajOruzja.transform && kliknuopucaj && !kliknuomenjaj)
						{
						
							kliknuomenjaj=true;

							StrelicaZaMenjajOruzje.SetActive(false);
					
							
							StrelicaZaBoosterMacevi.transform.position = DugmeBoosterMacevi.transform.position;
							
							StrelicaZaBoosterMacevi.transform.Translate (maloNaGore);
							StrelicaZaBoosterMacevi.transform.parent = DugmeBoosterMacevi.transform;
							StrelicaZaBoosterMacevi.SetActive (true);
							
							TekstKlikniMenjaj.gameObject.SetActive (false);
							TekstKlikniBooster.gameObject.SetActive (true);
							DugmeBoosterMacevi.transform.collider.enabled = true;

							
							
						}

				// Booster steps advance only when the touch ends on the button. Each step disables
				// its own collider and enables the next one's, so they go swords, shield, heal in
				// turn.
				if (touch.transform==DugmeBoosterMacevi && kliknuomenjaj && !kliknuoboostermacevi)
					{
					
							if(Input.GetTouch(i).phase== TouchPhase.Ended)
							{	

							StrelicaZaBoosterMacevi.SetActive(false);
							
							StrelicaZaBoosterStit.transform.position = DugmeBoosterStit.transform.position;
							
							StrelicaZaBoosterStit.transform.Translate (maloNaGore);
					
							StrelicaZaBoosterStit.transform.parent = DugmeBoosterStit.transform;
							StrelicaZaBoosterStit.SetActive (true);
							
							DugmeBoosterMacevi.transform.collider.enabled = false;
							DugmeBoosterStit.transform.collider.enabled = true;
							
							kliknuoboostermacevi=true;
							}

					}

					if (touch.transform==DugmeBoosterStit && kliknuoboostermacevi && !kliknuoboosterstit)
						{
						if(Input.GetTouch(i).phase== TouchPhase.Ended)
							{
							
							StrelicaZaBoosterStit.SetActive(false);
							
							StrelicaZaBoosterHealth.transform.position = DugmeBoosterHeal.transform.position;
							
							StrelicaZaBoosterHealth.transform.Translate (maloNaGore);
							StrelicaZaBoosterHealth.transform.parent = DugmeBoosterHeal.transform;
							StrelicaZaBoosterHealth.SetActive (true);
							
							DugmeBoosterStit.transform.collider.enabled = false;
							DugmeBoosterHeal.transform.collider.enabled = true;
							
							kliknuoboosterstit=true;
							}

						}


				if (touch.transform==DugmeBoosterHeal && kliknuoboosterstit && !kliknuoboosterheal)
						{
						if(Input.GetTouch(i).phase== TouchPhase.Ended)
							{
							StrelicaZaBoosterHealth.SetActive(false);
							
							kliknuoboosterheal=true;
							
							DugmeBoosterHeal.transform.collider.enabled = false;
							
							TekstKlikniBooster.gameObject.SetActive(false);

							// The last booster starts the timed HUD walkthrough, which ends the
							// tutorial.
							StartCoroutine(HUDTutorijal());
							}
						}
				
				// Skip works at any step, since this class never disables its collider.
				if(touch.transform==DugmeSkipTutorial.transform)
					{
					
					// A crate still showing is hidden and moved out of the crate holder before the
					// tutorial ends.
					if(TatkoNaOruzja.transform.childCount>0 && oruzje.transform.GetChild(0).gameObject.activeInHierarchy)
						{
						oruzje.transform.GetChild(0).gameObject.SetActive(false);
						oruzje.transform.parent=this.gameObject.transform;
						}

					// The tutorial monsters still alive are the holder's children; they count
					// toward the level's total.
					kliknuonaskiptut=true;
					tempBrojNeubijenih=ObjekatZaOruzjaPucanjeMonstere.transform.childCount;
					KrajTutorijala();
					
					}
				
				}
		}
	
	
		// The pick-up check runs every frame after the crate exists until it is collected. The
		// player must be within 3 units of the crate in x, and the crate must have fallen below y
		// 1. Example: player at x 5 and crate at x 7.5 gives 2.5, which passes once the crate has
		// landed.
		if (kliknuolevo && napravljenooruzje && !skupiooruzje ) 
		{
			if (Mathf.Abs (Igrac.transform.position.x - oruzje.transform.GetChild (0).gameObject.transform.position.x) < 3f) 
			{
						if (oruzje.transform.GetChild (0).gameObject.transform.position.y < 1) 
						{
							// Grants 4 ammo for the pick-up.
							ObjekatZaOruzjaPucanjeMonstere.SendMessage ("PovecajAmmo", 4);

						oruzje.transform.GetChild (0).gameObject.SetActive (false);
						// Moving the crate out of TatkoNaOruzja empties the holder, which the skip
						// check reads through its childCount.
						oruzje.transform.parent = this.gameObject.transform;
					
						StrelicaZaPucaj.transform.position = DugmePucaj.transform.position;
					
						// The shoot arrow sits 2 units up and 3 units left of its button, unlike
						// the other arrows.
						StrelicaZaPucaj.transform.Translate (malomanjeNaGore);
						StrelicaZaPucaj.transform.Translate(maloNaLevo);
					
						StrelicaZaPucaj.transform.parent = DugmePucaj.transform;

					
						DugmePucaj.transform.collider.enabled = true;
					
						TekstKlikniSkupi.gameObject.SetActive (false);
						TekstKlikniPucaj.gameObject.SetActive (true);
					
					//instanciraj monstera;
						NapraviMonstera();
						StrelicaZaPucaj.SetActive (true);
						skupiooruzje = true;
						StrelicaZaSkupi.SetActive (false);
						}
			}

		}



	
	}

	/// <summary>
	/// Plays the HUD walkthrough: the energy, ammo and monster count arrows show one after another,
	/// each with its text, for 2.5 seconds apiece, and then the tutorial ends.
	/// </summary>
	IEnumerator HUDTutorijal()
	{
		// When GledaTPonovo is 1, all three booster arrows first show together for 2.5 seconds;
		// KrajTutorijala deletes this key.
		if(PlayerPrefs.GetInt("GledaTPonovo")==1)
		{
			StrelicaZaBoosterMacevi.transform.position = DugmeBoosterMacevi.transform.position;
			StrelicaZaBoosterMacevi.transform.Translate (maloNaGore);
			StrelicaZaBoosterMacevi.transform.parent = DugmeBoosterMacevi.transform;
			StrelicaZaBoosterMacevi.SetActive (true);
			
			StrelicaZaBoosterHealth.transform.position = DugmeBoosterHeal.transform.position;
			
			StrelicaZaBoosterHealth.transform.Translate (maloNaGore);
			StrelicaZaBoosterHealth.transform.parent = DugmeBoosterHeal.transform;
			StrelicaZaBoosterHealth.SetActive (true);
			
			StrelicaZaBoosterStit.transform.position = DugmeBoosterStit.transform.position;
			
			StrelicaZaBoosterStit.transform.Translate (maloNaGore);
			StrelicaZaBoosterStit.transform.parent = DugmeBoosterStit.transform;
			StrelicaZaBoosterStit.SetActive (true);
			yield return new WaitForSeconds(2.5f);
			StrelicaZaBoosterMacevi.SetActive(false);
			StrelicaZaBoosterHealth.SetActive (false);
			StrelicaZaBoosterStit.SetActive (false);
			TekstKlikniBooster.gameObject.SetActive(false);
		}

		StrelicaZaEnergiju.SetActive (true);
		TekstHUDEnergija.gameObject.SetActive (true);

		yield return new WaitForSeconds(2.5f);

		StrelicaZaEnergiju.SetActive (false);
		TekstHUDEnergija.gameObject.SetActive (false);

		StrelicaZaAmmo.SetActive (true);
		TekstHUDAmmo.gameObject.SetActive (true);

		yield return new WaitForSeconds(2.5f);

		StrelicaZaAmmo.SetActive (false);
		TekstHUDAmmo.gameObject.SetActive (false);

		StrelicaZaMonstersCount.SetActive (true);
		TekstHUDMonstersCount.gameObject.SetActive (true);

		yield return new WaitForSeconds(2.5f);

		StrelicaZaMonstersCount.SetActive (false);
		TekstHUDMonstersCount.gameObject.SetActive (false);
		hudtutorijal = true;
		// Hides the dialog's renderer rather than deactivating the dialog.
		Dijalog.renderer.enabled = false;

		// UbijeniM sets this flag before the booster chain can start, so it is already true when
		// the heal step starts this coroutine.
		if (ubijenimonsteri) 
		{
			KrajTutorijala();
		}	

	}

	/// <summary>
	/// Spawns three tutorial monsters at 20, 25 and 30 units from the camera's x, on the side the
	/// player faces. Example: camera at x 10 with rotation y 0 gives x 30, 35 and 40; any other
	/// rotation gives -10, -15 and -20.
	/// </summary>
	void NapraviMonstera()
	{
		for (int i=0;i<3;i++) 
		{
		pozicijaM.x = Camera.main.transform.position.x;

		pozicijaM.y = tutorialNeprijatelj.transform.position.y;
					
		pozicijaM.z = DonjaGranicaZ;
					

		// A zero y component of the rotation quaternion picks the positive x side; any nonzero
		// value picks negative x.
		if(Igrac.transform.rotation.y==0)
		{
			pozicijaM.x=pozicijaM.x+20+5*i;
		}
		else
		{
			pozicijaM.x=pozicijaM.x-20-5*i;
		}
		

		monster =  Instantiate (tutorialNeprijatelj, pozicijaM, Quaternion.identity) as GameObject;
		monster.transform.parent = ObjekatZaOruzjaPucanjeMonstere.transform;
		
		monster.SetActive (true);
		}

	}

	/// <summary>
	/// Drops the crate 4 units from the camera's x on the side the player faces, plays its fall
	/// animation on child 0, and lets the player move a little further.
	/// </summary>
	void NapraviOruzje()
	{
		pozicija.x=Camera.main.transform.position.x;
		if(Igrac.transform.rotation.y==0)
		{
		pozicija.x=pozicija.x+4;
		}
		else
		{
			pozicija.x=pozicija.x-4;
		}
		
		oruzje = Instantiate (tutorialKutija,pozicija,Quaternion.identity) as GameObject;
		
		// The crate stays under TatkoNaOruzja until it is collected or skipped; the skip checks
		// this holder's childCount.
		oruzje.transform.parent = TatkoNaOruzja.transform;
		
		oruzje.transform.GetChild (0).gameObject.SetActive(true);
		
		oruzje.transform.GetChild (0).animation.Play ("Pad");

		napravljenooruzje = true; 

		StartCoroutine(CekDaPadneOruzje());

		Igrac.SendMessage ("DozvoliMaloDaljeDaIde");



	}

	/// <summary>
	/// Waits for the length of the Pad clip, then shows the pick-up prompt and an arrow 2 units
	/// below the crate, unless the crate was already collected.
	/// </summary>
	IEnumerator CekDaPadneOruzje()
	{
		yield return new WaitForSeconds (oruzje.transform.GetChild (0).gameObject.animation ["Pad"].length);
				
				if (!skupiooruzje) {
					TekstKlikniSkupi.gameObject.SetActive (true);
					StrelicaZaSkupi.transform.position = oruzje.transform.position;
					
					StrelicaZaSkupi.transform.Translate (maloNaDole);
					
					StrelicaZaSkupi.SetActive (true);
				}
	}
}
