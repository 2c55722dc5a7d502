/*
 * Runs the end-of-level score screen. On enable it hides Brus and MonsteriSvi, resets the time
 * scale and plays a slot-machine reveal of the stored highscore. Start reads a persisted show
 * counter and checks whether the like, tweet and rate keys exist in PlayerPrefs. After a confirmed
 * death, continue or close leads to the social prompts through PrikaziTwFbRateReklame when the
 * level is past 5, and otherwise to the failed screen. Without a death it leads to the passed
 * screen. The Facebook button sends the score to the Komunikacija object.
 */
using UnityEngine;
using System.Collections;

public class HighscoreEkran : MonoBehaviour {
	public GameObject ZvukGame;
	public GameObject Brus;
	public GameObject MonsteriSvi;
	public GameObject KomunikacijaGame;
	public GameObject TweetEkran;
	public GameObject LikeEkran;
	public GameObject RateEkran;
	public GameObject ProsaoLevelEkran;
	public GameObject NijeProsaoEkran;
	string rez=string.Empty;
	int NoviHighScore;
	public TextMesh Score;

	/// <summary>
	/// Counts showings of the social prompt flow and is persisted under brojPrikazivanja; it starts
	/// at 1 when no key exists.
	/// </summary>
	int brojPrikazivanja = 1;
	bool Rejtovano = false;
	bool Lajkovano = false;
	bool Tvitovano = false;
	string[] slova = {"!","@","#","$","%","^","&","(",")","-","?","<",">","~","`","??",":",";"};

	// Use this for initialization
	void Start () {
		this.gameObject.transform.position = new Vector3(Camera.main.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
		KomunikacijaGame = GameObject.Find("Komunikacija");

		// With no stored key the counter stays 1 and 1 is saved, so the first eligible call of
		// PrikaziTwFbRateReklame takes its showing-1 branch.
		if(PlayerPrefs.HasKey("brojPrikazivanja")){
			brojPrikazivanja = PlayerPrefs.GetInt("brojPrikazivanja");
		}
		else{
			PlayerPrefs.SetInt("brojPrikazivanja",1);
		}
		
		// Only the presence of the key counts; its stored value is ignored.
		if(PlayerPrefs.HasKey("rejtovano")){
			Rejtovano = true;
		}
		
		if(PlayerPrefs.HasKey("lajkovano")){
			Lajkovano = true;
		}
		
		if(PlayerPrefs.HasKey("tvitovano")){
			Tvitovano = true;
		}
	}

	/// <summary>
	/// Builds the digits right to left and puts a comma before every completed group of three, so
	/// 1234567 becomes 1,234,567.
	/// </summary>
	void PrevediScore(int p){
		int brojac = 0;
		string scr = string.Empty;
		string str = p.ToString();
		
		for(int i=str.Length-1;i>-1;i--){
			if(brojac%3==0 && brojac!=0){
				scr = "," + scr;
			}
			brojac++;
			scr = str[i] + scr;
		}
		Score.text = scr;
		Debug.Log(scr);
	}

	/// <summary>
	/// Runs on every activation, rereading highscore so each showing animates the latest stored
	/// value. timeScale is set to 1 because the WaitForSeconds steps of the reveal run on scaled
	/// time.
	/// </summary>
	void OnEnable(){
		Brus.SetActive(false);
		MonsteriSvi.SetActive(false);

		Time.timeScale = 1;
		NoviHighScore = PlayerPrefs.GetInt("highscore");
		print ("script was enabled ");
		StartCoroutine(Punjenje2());
	}

	/// <summary>
	/// Counts the text up from 0 to NoviHighScore, waiting 1/NoviHighScore seconds between steps.
	/// </summary>
	IEnumerator Punjenje(){
		Debug.Log("timescale " + Time.timeScale);

			float cekaj = (1 / (float)NoviHighScore);
			Debug.LogError("ceka " + cekaj);
			
			for(int i = 0;i <= NoviHighScore;i++){
				Score.text = i.ToString();
				yield return new WaitForSeconds(cekaj);
			}
	}

	IEnumerator Punjenje2(){
		// Gets the digit count from chained divisions and caps it at 5: 7 gives 1, 42 gives 2 and
		// 123456 still gives 5. Zero and negative values count as one digit.
		int broj_cifara = NoviHighScore/10 < 1 ? 1 : NoviHighScore/100 < 1 ? 2 : NoviHighScore/1000 < 1 ? 3 : NoviHighScore/10000 < 1 ? 4 : 5;
		Debug.Log("Broj cifara: " + broj_cifara);
		if(broj_cifara == 1){
			for(int i=0;i<100;i++){
				Score.text = Random.Range(0,10).ToString();
				yield return new WaitForSeconds(0.01f);
			}
			Score.text = NoviHighScore.ToString();
		}
		else if(broj_cifara == 2){
			// For two digits: 50 steps of random digits, then 50 steps with the real last digit
			// fixed, then the exact value.
			int ostatak1 = NoviHighScore%10;
			for(int i=0;i<50;i++){
				// An int plus a string concatenates, so this shows two random digits, not their
				// sum.
				Score.text = Random.Range(0,10) + Random.Range(0,10).ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<50;i++){
				Score.text = Random.Range(0,10) + ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			Score.text = NoviHighScore.ToString();
		}
		else if(broj_cifara == 3){
			int ostatak1 = NoviHighScore%10;
			// ostatak2 is the tens digit; for 437, ostatak1 is 7 and ostatak2 is 3.
			int ostatak2 = NoviHighScore/10%10;
			
			// The digits lock in from the right: all random, then the last digit real, then the
			// last two real.
			for(int i=0;i<30;i++){
				Score.text = Random.Range(0,10).ToString() + Random.Range(0,10) + Random.Range(0,10).ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() + Random.Range(0,10) + ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() + ostatak2.ToString() + ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			Score.text = NoviHighScore.ToString();
		}
		else if(broj_cifara == 4){
			int ostatak1 = NoviHighScore%10;//poslednja cifra
			int ostatak2 = NoviHighScore/10%10;
			// For four digits, 4821 gives ostatak1 1, ostatak2 2 and ostatak3 8.
			int ostatak3 = NoviHighScore/100%10;
			
			for(int i=0;i<30;i++){
				Score.text = Random.Range(0,10).ToString() +
							 Random.Range(0,10).ToString() +
							 Random.Range(0,10).ToString() +
							 Random.Range(0,10).ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() +
							 Random.Range(0,10).ToString() +
							 Random.Range(0,10).ToString() +
							 ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() +
							 Random.Range(0,10).ToString() +
							 ostatak2.ToString() +
							 ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() +
							 ostatak3.ToString() +
							 ostatak2.ToString() +
							 ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			Score.text = NoviHighScore.ToString();
		}
		else if(broj_cifara == 5){
			// Only the lowest four digits are locked in turn, and the leading place stays random
			// until the final exact text. That final text shows the whole value even beyond five
			// digits.
			int ostatak1 = NoviHighScore%10;//poslednja cifra
			int ostatak2 = NoviHighScore/10%10;
			int ostatak3 = NoviHighScore/100%10;
			int ostatak4 = NoviHighScore/1000%10;
			
			for(int i=0;i<30;i++){
				Score.text = Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							ostatak2.ToString() +
							ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() +
							Random.Range(0,10).ToString() +
							ostatak3.ToString() +
							ostatak2.ToString() +
							ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			for(int i=0;i<40;i++){
				Score.text = Random.Range(0,10).ToString() +
							ostatak4.ToString() +
							ostatak3.ToString() +
							ostatak2.ToString() +
							ostatak1.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			Score.text = NoviHighScore.ToString();
		}
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			this.rez = RaycastFunct (Input.mousePosition);
			if(this.rez!=string.Empty){
				AnimateButton(GameObject.Find(this.rez),1);
			}
		}
		
		// The release acts only when it hits the same object name as the press; rez keeps the
		// pressed name until the next press.
		if(Input.GetMouseButtonUp(0) && rez!=string.Empty){
			Debug.Log (rez);
			AnimateButton(GameObject.Find(rez),2);
			
			string Rez2 = RaycastFunct (Input.mousePosition);
			
			if(rez==Rez2){
				if(Rez2=="ContinueDugme" || Rez2=="xDugme"){
					if(UmreoSkripta.PotvrdjenaSmrt){
						// Social prompts appear only after level 5 (nivo in PlayerPrefs); up to
						// then the failed screen is shown directly.
						if(PlayerPrefs.GetInt("nivo")>5){
							PrikaziTwFbRateReklame();
						}
						else{
							StartCoroutine(Reklame());
						}
						// Reklame activates the failed screen before its first yield, so this
						// still takes effect even though deactivating this object next stops its
						// coroutines.
						gameObject.SetActive(false);
					}
					else{
						ProsaoLevelEkran.SetActive(true);
						gameObject.SetActive(false);
					}
				}
				
				if(Rez2=="FacebookDugme"){
					StartCoroutine(Facebook());
				}
				
			}
		}
	}


	/// <summary>
	/// On the first and third showing it offers the like or tweet prompt not yet done, in opposite
	/// order, and once both are done the rate prompt until rated; every other showing goes to the
	/// failed screen.
	/// </summary>
	public void PrikaziTwFbRateReklame(){
		if(brojPrikazivanja==3){
			if(!Tvitovano){
				// The prompt screen itself later opens the failed or passed screen, so Reklame is
				// not started on these branches.
				this.TweetEkran.SetActive(true);
			}
			else if (!Lajkovano){
				LikeEkran.SetActive(true);
			}
			else if (!Rejtovano){
				RateEkran.SetActive(true);
			}
			else{
				StartCoroutine(Reklame());
			}
		}
		else if(brojPrikazivanja==1){
			Debug.Log("LAJKUJ");
			if(!Lajkovano){
				LikeEkran.SetActive(true);
			}
			else if (!Tvitovano){
				this.TweetEkran.SetActive(true);
			}
			else if (!Rejtovano){
				RateEkran.SetActive(true);
			}
			else{
				StartCoroutine(Reklame());
			}
		}
		else{
			StartCoroutine(Reklame());
		}
		// The counter grows on every call and is saved at once, so showings 1 and 3 each happen
		// once while the stored counter lasts; from showing 4 on only the failed screen appears.
		brojPrikazivanja++;
		PlayerPrefs.SetInt("brojPrikazivanja",brojPrikazivanja);
	}
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f); 
		if (Physics.Raycast (ray, out hit, 70)){
			return hit.transform.name;
		}
		return string.Empty;
	}

	void AnimateButton(GameObject btn,int Onoff){
		// Zatamni is excluded from the press animation, so hits on it register as a press but
		// never scale.
		if(btn.name!="Zatamni"){
			if(Onoff==1){
				// Here the click sound plays only when the Sounds preference is 1.
				if(PlayerPrefs.GetInt("Sounds")==1){
					ZvukGame.SendMessage("PustiZvuk",1);//ZVUK
				}
				btn.animation["DugmeScaleUp"].speed=1;
				btn.animation.Play("DugmeScaleUp");
			}
			else{
				// The release plays the same clip backwards from its end, undoing the press
				// scale-up.
				btn.animation["DugmeScaleUp"].speed=-1;
				btn.animation["DugmeScaleUp"].normalizedTime = 1;
				btn.animation.Play("DugmeScaleUp");
			}
		}
	}

	IEnumerator Facebook(){
		// Sends the score read when the screen was enabled.
		KomunikacijaGame.SendMessage("FacebookScore",NoviHighScore);
		yield return null;
	}

	
	IEnumerator Reklame(){
		Debug.Log("Reklame " + brojPrikazivanja.ToString());
		NijeProsaoEkran.SetActive(true);
		yield return null;
	}
}
