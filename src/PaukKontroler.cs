/*
 * Controls an enemy that walks toward the object named BrusCeo, turns to face it, and attacks
 * within 5 units. Each attack emits two Laser particles, plays an attack clip and deals 10 damage
 * to the player. LateUpdate reads positions every frame and triggers turn, attack or resume. Those
 * steps coordinate through shared flags and timed coroutines: the turn pause, the AttackRate
 * cooldown and the hit pause. Damage lowers Health, and a lethal hit runs Umirem, which reports to
 * the parent, hides the parts, parks and disables the object, and resets its state for reuse.
 */
using UnityEngine;
using System.Collections;

public class PaukKontroler : MonoBehaviour {

public int Health;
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
/// <summary>
/// Set from Health in Start and written back at the end of Umirem.
/// </summary>
private int startniHealth;
public GameObject zParcici;
private bool endless;
private GameObject TatkoZaEndless;

// Use this for initialization
void Start () {
	startniHealth=Health;
	int trenutnilevel=PlayerPrefs.GetInt("nivo");
	
	// Level 12 read from PlayerPrefs enables endless mode and looks up the object that Umirem
	// reparents to.
	if(trenutnilevel==12){
	endless=true;
	TatkoZaEndless=GameObject.Find ("TatkoZaEndless08gusenica_pauk");
	
	}
	// Per-instance speed; the walk clip gets brzina/2, so the clip rate ranges from 0.45 to 1.5.
	brzina=Random.Range(0.9f,3f);
		Pozicije = new Vector3[Delovi.Length];
		PozicijeKontra = new Vector3[Delovi.Length];

for (int i = 0; i < Delovi.Length; i++) {
			Pozicije[i] = Delovi[i].localPosition;
			// Mirror of each part's local z, applied in KreniDesno so parts keep their world depth
			// order after the 180 degree Y rotation.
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
// Movement is along local -x, which the Y rotation turns into world right after KreniDesno.
transform.Translate(new Vector3(-Time.deltaTime*brzina,0f,0));
}
else if(stajanje){
		}

// Half a unit of slack on each side of the player avoids flipping every frame; the facing flag is
// cleared right away, so only one turn coroutine starts.
if(transform.position.x < Igrac.position.x-0.5f && OkrenutLevo==true && krecise2==true){
OkreniSeDesno();
}
else if(transform.position.x > Igrac.position.x+0.5f && OkrenutDesno==true && krecise2==true){
OkreniSeLevo();
}
// Attack fires only while both gates are open; dozvoljennapad2 is the cooldown and dozvoljennapad
// is closed during turn and hit pauses.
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
/// Freezes movement and both attack and resume for 0.5 s, then flips via KreniDesno.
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
// After 0.3 s Korakni1 reopens attack and resume, but krecise stays false, so walking restarts
// only when Nastavi runs beyond range.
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
Laser.Emit(2);
// Setting dozvoljennastavak lets LateUpdate call Nastavi once the player moves beyond range.
dozvoljennastavak=true;
krecise=false;
StaniAnimacije();
// Integer Random.Range excludes the upper bound, so napad is always 1 and the clip played is
// Attack1.
int napad=Random.Range(1,2);
dete.animation.Play("Attack"+napad.ToString());
Igrac.GetComponent<PomerajBrusa>().Damage(10);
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
// The x component carries the damage, cast to int by truncation: 4.6 becomes 4.
int steta= (int)poruka.x;
Health = Health-steta;
// The nijeUmro guard starts Umirem once; further hits go to CekajINastavi, which will not call
// Nastavi while dying.
if(Health<=0&&nijeUmro){
nijeUmro=false;
StartCoroutine(Umirem());
}
else {
StartCoroutine (CekajINastavi());
}
}

void OnEnable () {
	KreniAnimacije();
}

IEnumerator Umirem(){
	StaniAnimacije();
	// The old parent must hold TestSkriptaZaKraj; it is told with 8 after the body is detached.
	Transform tata=gameObject.transform.parent;
	gameObject.transform.parent = null;
	tata.transform.GetComponent<TestSkriptaZaKraj>().RikavelaMonster(8);
	// Clearing krecise2 stops movement, turning and attacking in LateUpdate for the whole death
	// sequence.
	krecise2=false;
	for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].gameObject.SetActive(false);	
		}
	
	zParcici.transform.particleSystem.enableEmission = true;
		zParcici.SetActive(true);
	yield return new WaitForSeconds(2.9f);
	
	zParcici.transform.particleSystem.enableEmission = false;
	zParcici.SetActive(false);
	// Body is parked at x 1000 right after the particles stop, then its parts are re-shown.
	transform.position=new Vector3(1000,transform.position.y,transform.position.z);
for (int i = 0; i < Delovi.Length; i++) {
			Delovi[i].gameObject.SetActive(true);	
		}
		
		// Endless mode reparents under TatkoZaEndless and waits one second before disabling.
		if(endless){
	gameObject.transform.parent = TatkoZaEndless.transform;
	
		yield return new WaitForSeconds(1);
	
	}
	
	zParcici.SetActive(false);
	gameObject.SetActive(false);
		// These assignments run after SetActive(false) in the same step, since no yield comes
		// between them.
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
