/*
 * Drives an enemy that walks along its local x axis toward the object named BrusCeo, turns to face
 * it, and hits it for 9 damage while within 5 units. A killing blow starts a death sequence that
 * parks the enemy and disables it. LateUpdate checks positions each frame and calls the turn,
 * attack and resume methods. Those methods pass control to each other through shared flags
 * (krecise, krecise2, dozvoljennapad, dozvoljennapad2, dozvoljennastavak) and short coroutines.
 * Damage is the entry point from outside, and Umirem restores health and flags before
 * deactivating, so the object can be enabled again.
 */
using UnityEngine;
using System.Collections;

public class ParnaKontroler : MonoBehaviour {

public int Health;
public ParticleSystem SplatKrv;
/// <summary>
/// Captured from the Inspector value in Start so Umirem can restore Health after a death.
/// </summary>
private int startniHealth;

public GameObject dete;
private Transform Igrac;
public Transform[] Delovi;
private Vector3[] Pozicije;
/// <summary>
/// Local positions of Delovi with z negated, used while the body is rotated 180 degrees about Y, so
/// each part keeps the world z offset it had facing left; a part at local z 0.2 becomes -0.2.
/// </summary>
private Vector3[] PozicijeKontra;
public bool OkrenutLevo = true;
public bool OkrenutDesno;
public bool dozvoljennapad = true;
public bool dozvoljennastavak;
public bool dozvoljennapad2 = true;

public float AttackRate = 1;
public bool dozvoljenokretnadesno = true;
public bool dozvoljenokretnalevo = true;
private float pauzazaokret=0.5f;
private float range=5f;
/// <summary>
/// Walking needs both krecise and krecise2: krecise is toggled by turns, attacks and hit pauses,
/// while krecise2 is cleared only by Umirem and also blocks turning and attacking.
/// </summary>
private bool krecise=true;
private bool krecise2=true;
private bool stajanje;
private float brzina=2;
public ParticleSystem Laser;
bool nekidogadjaj;
float vremedogadjaja1=10;
private bool nijeUmro=true;
public GameObject zParcici;
private bool endless;
private GameObject TatkoZaEndless;

// Use this for initialization
void Start () {
		startniHealth=Health;
	// Level 12 in PlayerPrefs switches on endless mode, where Umirem reparents the body under the
	// object found here.
	int trenutnilevel=PlayerPrefs.GetInt("nivo");
	
	if(trenutnilevel==12){
	endless=true;
	TatkoZaEndless=GameObject.Find ("TatkoZaEndless12parna");	
	}
	
	// Speed is drawn once per instance and the walk clip runs at half of it, so brzina 2 plays the
	// clip at normal rate and 2.5 at 1.25.
	brzina=Random.Range(1.5f,2.5f);
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];

for (int i = 0; i < Delovi.Length; i++) {
			Pozicije[i] = Delovi[i].localPosition;
			PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x, Delovi[i].localPosition.y, 
			                                -Delovi[i].localPosition.z);
		}
		// Throws if no object named BrusCeo exists when Start runs.
		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
dete.animation["WalkNoge"].layer = 1;
dete.animation["WalkNoge"].speed = 	brzina/2;
KreniAnimacije();
}

void LateUpdate () {

if(krecise&&krecise2){
// Translate uses local space by default, so after KreniDesno rotates the body 180 degrees about Y
// this same negative x step moves it right in world space.
transform.Translate(new Vector3(-Time.deltaTime*brzina,0f,0));
}
else if(stajanje){
		}

// The 0.5 unit margin keeps the enemy from flipping while level with the player; OkreniSeDesno
// clears OkrenutLevo at once so this branch is not taken again during the turn pause.
if(transform.position.x < Igrac.position.x-0.5f && OkrenutLevo==true && krecise2==true){
OkreniSeDesno();
}
else if(transform.position.x > Igrac.position.x+0.5f && OkrenutDesno==true && krecise2==true){
OkreniSeLevo();
}
// Needs the player within range on x, dozvoljennapad (cleared by turns and hit pauses) and
// dozvoljennapad2 (the AttackRate cooldown); Napadni sets dozvoljennastavak so Nastavi restarts
// walking once the player is beyond range.
if(Mathf.Abs(transform.position.x - Igrac.position.x)< range && dozvoljennapad==true && dozvoljennapad2==true && krecise2==true){
Napadni();
}
else if (Mathf.Abs(transform.position.x - Igrac.position.x)> range && dozvoljennastavak==true && krecise2==true){
Nastavi();
}

if(nekidogadjaj==true){
}
}

public void SetujSpoljaNekiDogadjaj(){
nekidogadjaj=true;
}



private void UradiNesto(){
StartCoroutine(Nesto());}

IEnumerator Nesto(){
nekidogadjaj=false;
yield return new WaitForSeconds(vremedogadjaja1);
nekidogadjaj=true;
}

void Nastavi () {
dozvoljennastavak=false;
dozvoljennapad = true;
krecise=true;
KreniAnimacije();
}

void OkreniSeDesno () {
OkrenutLevo=false;
if(dozvoljenokretnadesno==true){
StartCoroutine (CekajIOkreniDesno());
}
}

/// <summary>
/// Stops walking and blocks attack and resume for pauzazaokret (0.5 s) before the body is actually
/// flipped.
/// </summary>
IEnumerator CekajIOkreniDesno () {
dozvoljennastavak=false;
dozvoljennapad=false;
krecise=false;
StaniAnimacije();
yield return new WaitForSeconds (pauzazaokret);;
KreniDesno ();
}

void KreniDesno () {
OkrenutDesno = true;
gameObject.transform.rotation=Quaternion.Euler(0, 180, 0);
for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].localPosition = PozicijeKontra[i];
		}
// Korakni1 re-allows attack and resume 0.3 s after the flip; krecise stays false, so walking
// restarts only through Nastavi.
StartCoroutine (Korakni1());
}

void OkreniSeLevo () {
OkrenutDesno=false;
if(dozvoljenokretnalevo==true){
StartCoroutine (CekajIOkreniLevo());
}

}

IEnumerator CekajIOkreniLevo () {
dozvoljennastavak=false;
dozvoljennapad=false;
krecise=false;
StaniAnimacije();
yield return new WaitForSeconds (pauzazaokret);
KreniLevo ();
}

void KreniLevo () {
OkrenutLevo = true;
gameObject.transform.rotation=Quaternion.Euler(0, 0, 0);
for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].localPosition = Pozicije[i];
		}
StartCoroutine (Korakni1());
}

void Napadni () {
StartCoroutine (CekajPonovniAttack());
dozvoljennastavak=true;
krecise=false;
StaniAnimacije();
// Each call deals damage directly; repeated hits while in range are spaced by CekajPonovniAttack
// to one per AttackRate seconds.
Igrac.GetComponent<PomerajBrusa>().Damage(9);
}

IEnumerator CekajPonovniAttack () {
dozvoljennapad2 = false;
yield return new WaitForSeconds (AttackRate);
dozvoljennapad2 = true;
}

void KreniAnimacije () {
dete.animation.Play("WalkNoge");
}

void StaniAnimacije () {
	dete.animation.Stop("WalkNoge");
}

IEnumerator Korakni1 () {
	dete.animation.Play("WalkNoge");
	yield return new WaitForSeconds(0.3f);
dozvoljennapad=true;
dozvoljennastavak=true;
}

public void Damage(Vector2 poruka){
// Only x is used, truncated toward zero, so a message of (7.9, 0) removes 7 health.
int steta= (int)poruka.x;
Health = Health-steta;
// nijeUmro lets the death sequence start once; later hits fall to the else branch, where
// CekajINastavi sees nijeUmro false and does not resume.
if(Health<=0&&nijeUmro==true){
nijeUmro=false;
StartCoroutine(Umirem());
}
else {
SplatKrv.Emit(10);
StartCoroutine (CekajINastavi());
}
}

/// <summary>
/// Restarts the walk clip each time the object is enabled again after Umirem disabled it.
/// </summary>
void OnEnable () {
	KreniAnimacije();
}

IEnumerator Umirem(){
	StaniAnimacije();
	// Detaches before notifying the old parent's TestSkriptaZaKraj with 12; a missing parent or
	// component throws here.
	Transform tata=gameObject.transform.parent;
	gameObject.transform.parent = null;
	tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(12);
	dete.animation.Stop("WalkNoge");
	krecise2=false;
	for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].gameObject.SetActive(false);	
		}
	
	zParcici.transform.particleSystem.enableEmission = true;
		zParcici.SetActive(true);
	yield return new WaitForSeconds(2.9f);
	zParcici.transform.particleSystem.enableEmission = false;
	zParcici.SetActive(false);
	yield return null;
	// Parks the body at x 1000 before its parts are shown again.
	transform.position=new Vector3(1000,transform.position.y,transform.position.z);
for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].gameObject.SetActive(true);	
		}
		
		
		// In endless mode the body goes under TatkoZaEndless and stays active one more second.
		if(endless){
	gameObject.transform.parent = TatkoZaEndless.transform;
	
		yield return new WaitForSeconds(1);
	
	}
	
	zParcici.SetActive(false);
	// No yield follows, so the resets below run in this same step and leave the enemy at full
	// health, ready to walk and attack when enabled again.
	gameObject.SetActive(false);
			Health=startniHealth;
			krecise=true;
			dozvoljennapad=true;
			krecise2=true;
			nijeUmro=true;
}

IEnumerator CekajINastavi () {
dozvoljennastavak=false;
dozvoljennapad=false;
krecise=false;
StaniAnimacije();
yield return new WaitForSeconds (pauzazaokret);
if(nijeUmro==true){
Nastavi ();
}
}
}
