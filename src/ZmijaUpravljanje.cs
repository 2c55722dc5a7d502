/*
 * Runs an enemy that walks toward the object named BrusCeo, turns toward it, and within 5 units
 * plays Attack1 and deals 11 damage. LateUpdate drives movement and decides each frame whether to
 * turn, attack or resume. The methods it calls share movement and permission flags and hand timing
 * to coroutines: a 0.5 s turn or hit pause, the AttackRate cooldown, and a 0.3 s step after
 * turning. Damage emits SplatKrv particles on non-lethal hits. A lethal hit runs Umirem, which
 * shows Splat and particle effects, parks and disables the object, and restores health and flags
 * for reuse.
 */
using UnityEngine;
using System.Collections;

public class ZmijaUpravljanje : MonoBehaviour {

public int Health;
public ParticleSystem SplatKrv;
/// <summary>
/// Holds the Inspector value of Health, read in Start and restored at the end of Umirem.
/// </summary>
private int startniHealth;
public GameObject Splat;
public GameObject zParcici;

public GameObject dete;
private Transform Igrac;
public Transform[] Delovi;
private Vector3[] Pozicije;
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
private bool krecise=true;
private bool krecise2=true;
private bool stajanje;
private float brzina=2;
public ParticleSystem Laser;
bool nekidogadjaj;
float vremedogadjaja1=10;
private bool nijeUmro=true;
private bool endless;
private GameObject TatkoZaEndless;

// Use this for initialization
void Start () {
startniHealth=Health;
		int trenutnilevel=PlayerPrefs.GetInt("nivo");
	
	// PlayerPrefs level 12 turns on endless mode and finds the parent object used in Umirem.
	if(trenutnilevel==12){
	endless=true;
	TatkoZaEndless=GameObject.Find ("TatkoZaEndless09zmija");
	
	}
	
	// Speed between 2 and 3; the walk clip runs at brzina/2, i.e. 1 to 1.5.
	brzina=Random.Range(2f,3f);
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];

for (int i = 0; i < Delovi.Length; i++) {
			Pozicije[i] = Delovi[i].localPosition;
			// z-mirrored local positions for the right-facing pose, so a part at z -0.1 sits at
			// 0.1 and keeps its world depth after the 180 degree turn.
			PozicijeKontra[i] = new Vector3(Delovi[i].localPosition.x, Delovi[i].localPosition.y, 
			                                -Delovi[i].localPosition.z);
		}
		Igrac = GameObject.Find("BrusCeo").GetComponent<Transform>();
dete.animation["WalkNoge"].layer = 1;
dete.animation["WalkNoge"].speed = 	brzina/2;
KreniAnimacije();
}

void LateUpdate () {

if(krecise&&krecise2){
// Local -x translation; after KreniDesno's Y rotation this moves the body right.
transform.Translate(new Vector3(-Time.deltaTime*brzina,0f,0));
}
else if(stajanje){
		}

// The 0.5 unit dead zone prevents flipping while level with the player; clearing the facing flag
// first stops repeated turn coroutines.
if(transform.position.x < Igrac.position.x-0.5f && OkrenutLevo==true && krecise2==true){
OkreniSeDesno();
}
else if(transform.position.x > Igrac.position.x+0.5f && OkrenutDesno==true && krecise2==true){
OkreniSeLevo();
}
// Attack needs range, dozvoljennapad (closed during turns and hit pauses) and dozvoljennapad2
// (cooldown).
if(Mathf.Abs(transform.position.x - Igrac.position.x)< range && dozvoljennapad==true && dozvoljennapad2==true && krecise2==true){
Napadni();
}
else if (Mathf.Abs(transform.position.x - Igrac.position.x)> range && dozvoljennastavak==true && krecise2==true){

// Resumes walking once the player is beyond range after an attack.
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
/// Holds the enemy still for pauzazaokret before flipping it right.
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
// Korakni1 reopens attack and resume after 0.3 s; walking waits for Nastavi.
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
// The cooldown flag is cleared here, before the coroutine starts, so CekajPonovniAttack only has
// to set it back after AttackRate seconds.
dozvoljennapad2=false;
StartCoroutine (CekajPonovniAttack());

dozvoljennastavak=true;
krecise=false;
StaniAnimacije();
dete.animation.Play("Attack1");
Igrac.GetComponent<PomerajBrusa>().Damage(11);

}

IEnumerator CekajPonovniAttack () {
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
// Damage comes from the x component, truncated: (11.5, 0) removes 11.
int steta= (int)poruka.x;
Health = Health-steta;
// nijeUmro ensures one death sequence; later hits take the else branch and CekajINastavi does not
// resume a dying enemy.
if(Health<=0&&nijeUmro==true){
nijeUmro=false;
StartCoroutine(Umirem());
}
else {
SplatKrv.Emit(10);
StartCoroutine (CekajINastavi());
}
}

void OnEnable () {
	KreniAnimacije();
}

IEnumerator Umirem(){
	StaniAnimacije();
	Transform tata=gameObject.transform.parent;
	gameObject.transform.parent = null;
	// Detached first, then the old parent's TestSkriptaZaKraj is notified with 9; a missing parent
	// or component throws.
	tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(9);
	krecise2=false;
	for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].gameObject.SetActive(false);	
		}
		// Splat stays visible for the whole death sequence and is hidden just before the object is
		// disabled.
		Splat.SetActive(true);
	
	zParcici.transform.particleSystem.enableEmission = true;
		zParcici.SetActive(true);
	yield return new WaitForSeconds(2.9f);
	
	zParcici.transform.particleSystem.enableEmission = false;
	zParcici.SetActive(false);
	yield return null;
	// After one more frame the body is moved to x 1000 and its parts are re-enabled.
	transform.position=new Vector3(1000,transform.position.y,transform.position.z);
for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].gameObject.SetActive(true);	
		}
	
	
	// Endless mode reparents under TatkoZaEndless and keeps the object active one extra second.
	if(endless){
	gameObject.transform.parent = TatkoZaEndless.transform;
	
		yield return new WaitForSeconds(1);
	
	}
	
Splat.SetActive(false);
	zParcici.SetActive(false);
	gameObject.SetActive(false);
			// Runs in the same step as SetActive(false), restoring full health and movement and
			// attack flags for the next activation.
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
