using UnityEngine;
using System.Collections;

/// <summary>
/// Weapons controller on the parent of all monsters: fire, switch weapon, ammo from crates and the
/// three boosters. Its children are the live monsters; TestSkriptaZaKraj sits on the same object.
/// </summary>
public class ZaOruzjePucanjeMonstere : MonoBehaviour 
{
	// Set in Awake, so every other script can read it in its Start; true until then, as on the phone.
	public static bool telefon = true;
	public static bool boolboosterMacevi;
	
	public Transform DugmePucaj;
	public Transform DugmeMenjajOruzja;
	public Transform DugmeBoosterMacevi;
	public Transform DugmeBoosterStit;
	public Transform DugmeBoosterHeal;
	
	public MenjanjeOruzjaHud OruzjaHUD;
	public TextMesh MunicijaBeli;
	public TextMesh MunicijaCrni;
	public TextMesh booster3Beli;
	public TextMesh booster3Crni;
	
	/// <summary>
	/// One column per weapon 0..10: the clip played on PomerajBrusa.dete, damage per hit, reach in
	/// front of the player, seconds between shots and ammo per crate. Weapon 0 needs no ammo.
	/// </summary>
	private static string[] animacije = {"BazookaBrus","sikirica","flame","Laserski mac","Laserski mac","noz","pistolj","BacacPuska","PuskaLaser","struja","sikirica"};
	private static int[] steta = {2,5,3,8,6,4,4,12,10,6,9};
	private static float[] domet = {20f,5f,10f,6f,6f,4f,25f,30f,30f,15f,5f};
	private static float[] vremeIzmedjuMetaka = {0.5f,0.5f,0.2f,0.5f,0.4f,0.3f,0.4f,1f,0.6f,0.3f,0.6f};
	private static int[] ammoPoKutiji = {0,20,40,20,20,25,30,10,15,30,15};
	
	// Swords: monsters this close on either side take a hit every half second for 10 s.
	private float trajanjeMacevi = 10f;
	private float vremeIzmedjuMacevi = 0.5f;
	private int stetaMacevi = 5;
	private float dometMacevi = 6f;
	
	private PomerajBrusa igrac;
	private int oruzje;
	private int[] ammo = new int[11];
	private float vremeZadnjiHitac = -100f;
	private int brojboostera3;
	
	//ovo za tapovanje
	private int i;
	private bool pritisnutopucaj;
	private bool pritisnutomenjaj;
	private bool pritisnutomacevi;
	private bool pritisnutostit;
	private bool pritisnutoheal;
	private bool bilomenjaj;
	private bool bilomacevi;
	private bool bilostit;
	private bool biloheal;
	
	void Awake()
	{
		telefon = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}
	
	void Start()
	{
		boolboosterMacevi = false;
		brojboostera3 = PlayerPrefs.GetInt("booster3");
		if(booster3Beli!=null) booster3Beli.text = brojboostera3.ToString();
		if(booster3Crni!=null) booster3Crni.text = brojboostera3.ToString();
		
		oruzje = 0;
		if(OruzjaHUD!=null) OruzjaHUD.PromeniKutiju(oruzje);
		PrikaziAmmo();
	}
	
	// Deactivating the holder stops the swords coroutine, so the flag is cleared with it.
	void OnDisable()
	{
		boolboosterMacevi = false;
	}
	
	void Update()
	{
		if (telefon)
		{
			// Same as the left/right buttons in PomerajBrusa: every touch is raycast each frame.
			for( i = 0; i < Input.touchCount; i++)
			{
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if(Physics.Raycast (ray, out hit))
				{	
					if(hit.transform == DugmePucaj) pritisnutopucaj = true;
					if(hit.transform == DugmeMenjajOruzja) pritisnutomenjaj = true;
					if(hit.transform == DugmeBoosterMacevi) pritisnutomacevi = true;
					if(hit.transform == DugmeBoosterStit) pritisnutostit = true;
					if(hit.transform == DugmeBoosterHeal) pritisnutoheal = true;
				}		
			}
			
			// Fire repeats while held; the other buttons act once, on the frame they are first
			// touched.
			if(pritisnutopucaj) Pucaj();
			if(pritisnutomenjaj && !bilomenjaj) MenjajOruzje();
			if(pritisnutomacevi && !bilomacevi) BoosterMacevi();
			if(pritisnutostit && !bilostit) BoosterStit();
			if(pritisnutoheal && !biloheal) BoosterHeal();
			
			bilomenjaj = pritisnutomenjaj;
			bilomacevi = pritisnutomacevi;
			bilostit = pritisnutostit;
			biloheal = pritisnutoheal;
			pritisnutopucaj = false;
			pritisnutomenjaj = false;
			pritisnutomacevi = false;
			pritisnutostit = false;
			pritisnutoheal = false;
		}
		else
		{
			// Keys: Space fires while held, the up arrow switches, 1 heal, 2 shield, 3 swords. A button the
			// tutorial has switched off (collider disabled) ignores its key as well.
			if(Input.GetKeyDown(KeyCode.Space)) pritisnutopucaj = true;
			if(Input.GetKeyUp(KeyCode.Space)) pritisnutopucaj = false;
			if(pritisnutopucaj && Dozvoljeno(DugmePucaj)) Pucaj();
			
			if(Input.GetKeyDown(KeyCode.UpArrow) && Dozvoljeno(DugmeMenjajOruzja)) MenjajOruzje();
			if(Input.GetKeyDown(KeyCode.Alpha1) && Dozvoljeno(DugmeBoosterHeal)) BoosterHeal();
			if(Input.GetKeyDown(KeyCode.Alpha2) && Dozvoljeno(DugmeBoosterStit)) BoosterStit();
			if(Input.GetKeyDown(KeyCode.Alpha3) && Dozvoljeno(DugmeBoosterMacevi)) BoosterMacevi();
		}
	}
	
	bool Dozvoljeno(Transform dugme)
	{
		if(dugme == null) return true;
		return dugme.collider.enabled;
	}
	
	// BrusCeo is looked up when first needed, as the monsters do.
	bool NadjiIgraca()
	{
		if(igrac == null)
		{
			GameObject brus = GameObject.Find("BrusCeo");
			if(brus != null) igrac = brus.GetComponent<PomerajBrusa>();
		}
		return igrac != null;
	}
	
	/// <summary>
	/// One shot of the current weapon, at most once per its interval; a weapon left without ammo
	/// gives way to the next one.
	/// </summary>
	void Pucaj()
	{
		if(!NadjiIgraca() || igrac.Health <= 0) return;
		if(Time.time - vremeZadnjiHitac < vremeIzmedjuMetaka[oruzje]) return;
		vremeZadnjiHitac = Time.time;
		
		if(oruzje != 0)
		{
			if(ammo[oruzje] < 1)
			{
				MenjajOruzje();
				return;
			}
			ammo[oruzje] = ammo[oruzje]-1;
		}
		
		igrac.dete.animation.Stop(animacije[oruzje]);
		igrac.dete.animation.Play(animacije[oruzje]);
		Pogodi(steta[oruzje], domet[oruzje], oruzje, false);
		PrikaziAmmo();
		
		if(oruzje != 0 && ammo[oruzje] < 1) MenjajOruzje();
	}
	
	/// <summary>
	/// Sends Damage(x = damage, y = weapon) to every active monster within reach: in front of the
	/// player (1 unit behind still counts), or on both sides for the swords. The targets are picked
	/// first, because a monster that dies leaves this parent at once.
	/// </summary>
	void Pogodi(int dmg, float razdaljina, int koje, bool obeStrane)
	{
		float x = igrac.transform.position.x;
		GameObject[] mete = new GameObject[transform.childCount];
		int broj = 0;
		for(int j = 0; j < transform.childCount; j++)
		{
			Transform monster = transform.GetChild(j);
			if(monster.gameObject.activeInHierarchy)
			{
				float razlika = monster.position.x - x;
				if(obeStrane) razlika = Mathf.Abs(razlika);
				else if(!PomerajBrusa.OkrenutDesno) razlika = -razlika;
				if(razlika > -1f && razlika < razdaljina)
				{
					mete[broj] = monster.gameObject;
					broj++;
				}
			}
		}
		for(int j = 0; j < broj; j++)
		{
			mete[j].SendMessage("Damage", new Vector2(dmg, koje));
		}
	}
	
	/// <summary>
	/// Moves to the next weapon that has ammo, wrapping to weapon 0, which always has.
	/// </summary>
	void MenjajOruzje()
	{
		int sledece = oruzje;
		for(int j = 1; j <= ammo.Length; j++)
		{
			sledece = (oruzje + j) % ammo.Length;
			if(sledece == 0 || ammo[sledece] > 0) break;
		}
		if(sledece == oruzje) return;
		
		oruzje = sledece;
		if(NadjiIgraca()) igrac.PromeniOruzje(oruzje);
		if(OruzjaHUD!=null) OruzjaHUD.PromeniKutiju(oruzje);
		PrikaziAmmo();
	}
	
	/// <summary>
	/// After a revive (UmreoSkripta.Kupio sends it to this holder): the crates drop again. The
	/// spawner's waves need nothing, they wait in scaled time, which stood still while dying.
	/// </summary>
	void NastaviNapad()
	{
		GameObject.Find("KontrolerZaOruzja").SendMessage("NastaviPadanje");
	}
	
	/// <summary>
	/// A crate of type k (1..10) adds that weapon's ammo; the current weapon stays.
	/// </summary>
	public void PovecajAmmo(int k)
	{
		if(k < 1 || k >= ammo.Length) return;
		ammo[k] = ammo[k] + ammoPoKutiji[k];
		PrikaziAmmo();
	}
	
	// Shows the current weapon's ammo; weapon 0 has no count.
	void PrikaziAmmo()
	{
		string t = "-";
		if(oruzje != 0) t = ammo[oruzje].ToString();
		if(MunicijaBeli!=null) MunicijaBeli.text = t;
		if(MunicijaCrni!=null) MunicijaCrni.text = t;
	}
	
	// PomerajBrusa spends booster1 and booster2 itself.
	void BoosterHeal()
	{
		if(NadjiIgraca() && igrac.Health > 0) igrac.HealUjSe();
	}
	
	void BoosterStit()
	{
		if(NadjiIgraca() && igrac.Health > 0) igrac.Stit();
	}
	
	/**************** BOOSTER MACEVI ***************/
	
	void BoosterMacevi()
	{
		if(!NadjiIgraca() || igrac.Health <= 0) return;
		if(brojboostera3>0 && !boolboosterMacevi)
		{
			boolboosterMacevi = true;
			brojboostera3 = brojboostera3-1;
			PlayerPrefs.SetInt("booster3",brojboostera3);
			if(booster3Beli!=null) booster3Beli.text = brojboostera3.ToString();
			if(booster3Crni!=null) booster3Crni.text = brojboostera3.ToString();
			StartCoroutine(MaceviKorutina());
		}
		else
		{
			if(boolboosterMacevi)
			{
				return;
			}
			igrac.ProveriBoostere(3);
		}
	}
	
	IEnumerator MaceviKorutina()
	{
		float proslo = 0;
		while(proslo < trajanjeMacevi)
		{
			if(igrac.Health > 0) Pogodi(stetaMacevi, dometMacevi, animacije.Length, true);
			yield return new WaitForSeconds(vremeIzmedjuMacevi);
			proslo = proslo + vremeIzmedjuMacevi;
		}
		boolboosterMacevi = false;
	}
}
