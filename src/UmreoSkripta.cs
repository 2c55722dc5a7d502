/*
 * Ends a level in either outcome and stores its results. On death, Umreo leads through two short
 * waits to PotvrdioSmrt, which hides gameplay, spends a life, records scores and shows a
 * high-score, prompt or failed screen. The continue button stops the Odbrojavanje countdown and
 * asks KomunikacijaGame to revive. OtkazaoKupovinu resumes the countdown, and Kupio restores play.
 * On a win, Pobedio waits 2 s and calls Pobedio2, which raises the unlock level, records the score
 * and shows the passed screen. The static PotvrdjenaSmrt flag tells Reklame which screen to show.
 */
using UnityEngine;
using System.Collections;

public class UmreoSkripta : MonoBehaviour {

    public GameObject Pauza, OruzjaSve, NijeProsaoEkran, ProsaoEkran;
    public TextMesh Experience;
    public ZvuciSkriptaGlavna zvuci;
    public GameObject HealthHUD;
    public GameObject SviEkraniPosle;
    public GameObject TweetEkran;
    public GameObject LikeEkran;
    public GameObject RateEkran;
    public GameObject Brus;
    public GameObject HUD;
    public GameObject MonsteriHolder;
    public GameObject SledeciMeni,HolderZaPauzu;
    public GameObject HighScoreEkran,MeniUmreo,ProsaoLevelEkran;
    public TextMesh BrojSekundi;
    public GameObject KomunikacijaGame;
	/// <summary>
	/// Starting value of the continue countdown. When a purchase interrupts Odbrojavanje, the
	/// seconds left are stored here, so a cancelled purchase resumes the count instead of
	/// restarting it.
	/// </summary>
	private int preostaloVreme = 30;
    /// <summary>
    /// True while a continue purchase runs; it makes Odbrojavanje leave its loop without confirming
    /// death.
    /// </summary>
    private bool KrenuoKupovinu;
	/// <summary>
	/// Static, so its value stays set across scene loads; PotvrdioSmrt sets it, while Pobedio2 and
	/// Kupio clear it.
	/// </summary>
	public static bool PotvrdjenaSmrt = false;
    /// <summary>
    /// Set only by PotvrdioSmrt; until then, Update ignores every click.
    /// </summary>
    private bool Umro;
	string rez;
    private int brojPrikazivanja = 1;
    int TrenutniHighScore;
    bool Rejtovano, Lajkovano, Tvitovano;
	// Use this for initialization
	void Start () {
        
		
        // On first run the key is written with 1 so it exists; after that, the saved count
        // replaces the field's default.
        if (PlayerPrefs.HasKey("brojPrikazivanja"))
        {
            brojPrikazivanja = PlayerPrefs.GetInt("brojPrikazivanja");
        }
        else
        {
            PlayerPrefs.SetInt("brojPrikazivanja",1);
        }

        // Only the presence of each of these keys matters; their stored values are never read.
        if (PlayerPrefs.HasKey("rejtovano"))
        {
            Rejtovano = true;
        }

        if (PlayerPrefs.HasKey("lajkovano"))
        {
            Lajkovano = true;
        }
        if (PlayerPrefs.HasKey("tvitovano"))
        {
            Tvitovano = true;
        }

        KomunikacijaGame.SendMessage("FlurryEventPoceoNivo", PlayerPrefs.GetInt("nivo"));
	}


	
	// Update is called once per frame
	void Update () {

        if (Umro == true)
        {
            if (Input.GetMouseButtonDown(0))
            {
				rez = RaycastFunct(Input.mousePosition);
				if (rez != string.Empty)
				{
					AnimateButton (GameObject.Find (rez), 1);
				}
            }
            if (Input.GetMouseButtonUp(0) && rez != string.Empty)
            {
                AnimateButton(GameObject.Find(rez), 2);
				string rez1 = RaycastFunct(Input.mousePosition);
                if (rez == rez1)
                {
                    // Continue stops the countdown by its string name. This works only because
                    // OtkazaoKupovinu also starts it by that string.
                    if (rez1 == "ContinueDugmeUmreo")
                    {
                        KrenuoKupovinu = true;
                        StopCoroutine("Odbrojavanje");
                        KomunikacijaGame.SendMessage("Ozivi");
						
                    }
                    if (rez1 == "EndGameDugme")
                    {
                        PotvrdioSmrt();
                    }
                }

            }
        }
	}
	

    public void Pobedio()
    {
        KomunikacijaGame.SendMessage("FlurryEventZavrsioNivo", PlayerPrefs.GetInt("nivo"));
        StartCoroutine(CekajPobeda());
    }


    /// <summary>
    /// Hides the pause holder, switches to menu music when Music is 1, then waits 2 s of scaled
    /// time. If Time.timeScale is 0 here, the wait lasts until it changes, since Pobedio2 is what
    /// sets it to 1.
    /// </summary>
    IEnumerator CekajPobeda()
    {
		HolderZaPauzu.SetActive(false);
            if (PlayerPrefs.GetInt("Music") == 1)
            {
                zvuci.UkljuciPozadinskuIzMenija();

            }
            yield return new WaitForSeconds(2.0f);

            Pobedio2();
            

    }


    public void Pobedio2()
    {
	   
         OruzjaSve.SetActive(false);
		 MonsteriHolder.SetActive(false);
		 Brus.SetActive(false);
         Time.timeScale = 1;
            PotvrdjenaSmrt = false;
            int nivo = PlayerPrefs.GetInt("nivo");
            int otkljucanoDo = PlayerPrefs.GetInt("OtkljucanoDo");
            // OtkljucanoDo only grows: finishing level 4 leaves a stored 6 alone but raises a
            // stored 3 to 4.
            if (otkljucanoDo < nivo)
            {
                PlayerPrefs.SetInt("OtkljucanoDo", nivo);
            }
            int otkljucano = PlayerPrefs.GetInt("OtkljucanoDo");
            // The cloud copy holds the unlock level as text and is sent only when the static
            // telefon flag is set.
            if (ZaOruzjePucanjeMonstere.telefon == true)
            {
                KomunikacijaGame.SendMessage("SacuvajNaCloud", otkljucano.ToString());
            }
            
            HUD.SetActive(false);
           
            
            transform.position = new Vector3(Camera.main.transform.position.x, transform.position.y, transform.position.z);
            SviEkraniPosle.transform.position = transform.position;

            // Experience must hold a plain integer; otherwise int.Parse throws FormatException and
            // nothing after it runs.
            int Exp = int.Parse(Experience.text);

            // Both per-level keys keep the larger of the stored value and Exp, so a stored 500
            // with Exp 420 stays 500. Every death zeroes all ScoreNivo keys, so ScoreNivo holds
            // the best since the last death, while highscoreNivo holds the best ever.
            if (PlayerPrefs.HasKey("highscoreNivo" + nivo.ToString()))
            {
                int highs = PlayerPrefs.GetInt("highscoreNivo" + nivo.ToString());
                if (Exp > highs)
                {
                    PlayerPrefs.SetInt("highscoreNivo" + nivo.ToString(), Exp);
                }
            }
            else
            {
                PlayerPrefs.SetInt("highscoreNivo" + nivo.ToString(), Exp);
            }
            if (PlayerPrefs.HasKey("ScoreNivo" + nivo.ToString()))
            {
                int scoren = PlayerPrefs.GetInt("ScoreNivo" + nivo.ToString());
                if (Exp > scoren)
                {
                    PlayerPrefs.SetInt("ScoreNivo" + nivo.ToString(), Exp);
                }
            }
            else
            {
                PlayerPrefs.SetInt("ScoreNivo" + nivo.ToString(), Exp);
            }
            // Passing false keeps the per-level scores, so UkupanScore becomes the sum of the
            // current level bests.
            IzracunajHighScore(false);
			zvuci.CancelRandom();
            zvuci.PustiZvuk(2);
            // PotvrdjenaSmrt was cleared above, so Reklame shows the passed screen.
            StartCoroutine(Reklame());
          
    }

	/// <summary>
	/// Each WaitForSeconds ends no earlier than a later frame and counts scaled time, so
	/// PotvrdioSmrt runs at least two frames after Umreo and waits for as long as Time.timeScale
	/// stays 0.
	/// </summary>
	IEnumerator SacekajIUmri()
	{
			yield return new WaitForSeconds(0.001f);
			yield return new WaitForSeconds(0.002f);
			PotvrdioSmrt();
	}

    public void Umreo()
    {
        
		KomunikacijaGame.SendMessage("FlurryEventZavrsioNivo", PlayerPrefs.GetInt("nivo") );
		StartCoroutine (SacekajIUmri());
    }



    /// <summary>
    /// Restarts the countdown from preostaloVreme by string name, so the StopCoroutine call in
    /// Update can stop it again.
    /// </summary>
    public void OtkazaoKupovinu()
    {
        KrenuoKupovinu = false;
		StartCoroutine ("Odbrojavanje", preostaloVreme);
    }

    /// <summary>
    /// Undoes what PotvrdioSmrt hid and refills the health bar through HealthHUD. Child 0 of this
    /// object is hidden, so the order of children in the hierarchy matters.
    /// </summary>
    public void Kupio()
    {
		Pauza.SetActive (true);
        OruzjaSve.SetActive(true);
        zvuci.StartRandom();
        HUD.SetActive(true);

        HealthHUD.SendMessage("ResetujHealth");
        PotvrdjenaSmrt = false;
        Brus.SendMessage("Ozivi");
       MonsteriHolder.SendMessage("NastaviNapad");
            Time.timeScale = 1;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("Sounds") == 1)
            {
                zvuci.Oziveo();
            }


    }



    /// <summary>
    /// Sums ScoreNivo1 to ScoreNivo12, skipping missing keys, and saves the total as UkupanScore,
    /// which the failed screen displays. With umreo true, each of the twelve keys is then set to 0
    /// after being read, and missing keys are created. Example: levels at 300 and 150 give 450, and
    /// afterwards all twelve keys read 0.
    /// </summary>
    public int IzracunajHighScore(bool umreo)
    {
        int rez = 0;
        int temp = 0;
        for (int i = 1; i < 13; i++)
        {
            if (PlayerPrefs.HasKey("ScoreNivo" + i.ToString()))
            {
                temp = PlayerPrefs.GetInt("ScoreNivo" + i.ToString());
                rez = rez + temp;
            }

            if (umreo == true)
            {
                PlayerPrefs.SetInt("ScoreNivo" + i.ToString(), 0);
            }
        }
        PlayerPrefs.SetInt("UkupanScore", rez);
        return rez;
    }


    /// <summary>
    /// Stores the moment ten minutes from now as six separate ints. AddMinutes rolls the hour, day,
    /// month and year over, so 23:55 is saved as 00:05 with the day advanced.
    /// </summary>
    void SacuvajSledeceVreme()
    {
        System.DateTime sledeceVreme = System.DateTime.Now.AddMinutes(10);
        PlayerPrefs.SetInt("godina", sledeceVreme.Year);
        PlayerPrefs.SetInt("mesec", sledeceVreme.Month);
        PlayerPrefs.SetInt("dan", sledeceVreme.Day);
        PlayerPrefs.SetInt("sat", sledeceVreme.Hour);
        PlayerPrefs.SetInt("minut", sledeceVreme.Minute);
        PlayerPrefs.SetInt("sekunda", sledeceVreme.Second);
    }


    /// <summary>
    /// Order matters: this level's score is recorded before IzracunajHighScore(true) sums and then
    /// zeroes every level, so the score from this death still counts toward the total.
    /// </summary>
    public void PotvrdioSmrt()
    {
		zvuci.CancelRandom ();
        HUD.SetActive(false);
        transform.position = new Vector3(Camera.main.transform.position.x, transform.position.y, transform.position.z);
        SviEkraniPosle.transform.position = transform.position;
        Umro = true;
		Pauza.SetActive (false);
            OruzjaSve.SetActive(false);
            MonsteriHolder.SetActive(false);
            Brus.SetActive(false);
            Time.timeScale = 1;
            int nivo = PlayerPrefs.GetInt("nivo");
            PotvrdjenaSmrt = true;
            // Each call spends one life. Reaching exactly 0 saves the next time and, when
            // notifications are on, asks for them. A missing key reads as 0, so the first
            // decrement gives -1 and skips that block.
            int zivoti = PlayerPrefs.GetInt("BrojZivota");
            zivoti--;
            PlayerPrefs.SetInt("BrojZivota", zivoti);
            if (zivoti == 0)
            {
                SacuvajSledeceVreme();
                if (PlayerPrefs.GetString("notification") == "on")
                {
                    KomunikacijaGame.SendMessage("UpaliNotifikacije");
                }
            }
            int Exp = int.Parse(Experience.text);

            if (PlayerPrefs.HasKey("highscoreNivo" + nivo.ToString()))
            {
                int highs = PlayerPrefs.GetInt("highscoreNivo" + nivo.ToString());
                if (Exp > highs)
                {
                    PlayerPrefs.SetInt("highscoreNivo" + nivo.ToString(), Exp);
                }
            }
            else
            {
                PlayerPrefs.SetInt("highscoreNivo" + nivo.ToString(), Exp);
            }
            if (PlayerPrefs.HasKey("ScoreNivo" + nivo.ToString()))
            {
                int scoren = PlayerPrefs.GetInt("ScoreNivo" + nivo.ToString());
                if (Exp > scoren)
                {
                    PlayerPrefs.SetInt("ScoreNivo" + nivo.ToString(), Exp);
                }
            }
            else
            {
                PlayerPrefs.SetInt("ScoreNivo" + nivo.ToString(), Exp);
            }
            TrenutniHighScore = IzracunajHighScore(true);

           
                // A total above the stored highscore is saved, published and shown on the
                // high-score screen. Otherwise, levels above 5 go through the social prompts and
                // lower levels go straight to Reklame. With no stored highscore, the total is
                // saved and shown but not published. Every branch then deactivates this object.
                if (PlayerPrefs.HasKey("highscore"))
                {
                    if (TrenutniHighScore > PlayerPrefs.GetInt("highscore"))
                    {
                        PlayerPrefs.SetInt("highscore", TrenutniHighScore);
                        KomunikacijaGame.SendMessage("PublishScore", TrenutniHighScore.ToString());
                        HighScoreEkran.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        if (nivo > 5)
                        {
                            PrikaziTwFbRateReklame();
                        }
                        else
                        {
                            // Reklame runs up to its first yield inside StartCoroutine, so the
                            // failed screen is switched on before SetActive(false) below stops
                            // this object's coroutines.
                            StartCoroutine(Reklame());
                        }
                        gameObject.SetActive(false);
                    }

                }
                else
                {
                    PlayerPrefs.SetInt("highscore", TrenutniHighScore);
                    HighScoreEkran.SetActive(true);
                    gameObject.SetActive(false);
                }
            
    }



    /// <summary>
    /// On the 1st end screen the like prompt comes before the tweet one, on the 3rd the tweet comes
    /// first, and once both are done the rate prompt until rated; on any other the result screen
    /// shows. The count goes up every call and is saved.
    /// </summary>
    public void PrikaziTwFbRateReklame()
    {

        if (brojPrikazivanja == 3)
        {

            if (Tvitovano == false)
            {
                TweetEkran.SetActive(true);
            }
            else if (Lajkovano == false)
            {
                LikeEkran.SetActive(true);
            }
            else if (Rejtovano == false)
            {
                RateEkran.SetActive(true);
            }
            else 
            {
                StartCoroutine(Reklame());
            }

        }
        else if (brojPrikazivanja == 1)
        {
            if (Lajkovano == false)
            {
                LikeEkran.SetActive(true);
            }
            else if (Tvitovano == false)
            {
                TweetEkran.SetActive(true);
            }
            else if (Rejtovano == false)
            {
                RateEkran.SetActive(true);
            }
            else 
            {
                StartCoroutine(Reklame());
            }

        }
        else
        {
            StartCoroutine(Reklame());
        }
        // The count is saved at once and keeps rising, so the prompts appear at most on the first
        // and third call ever.
        brojPrikazivanja++;
        PlayerPrefs.SetInt("brojPrikazivanja", brojPrikazivanja);
    }


    /// <summary>
    /// Counts sec down by one per step and shows each value. Each step waits 0.001 s of scaled time
    /// and normally resumes on the next frame, so a count of 30 runs out in about 30 frames.
    /// Reaching 0 confirms death. Leaving early because a purchase began stores the rest, so a
    /// purchase at 12 lets OtkazaoKupovinu restart from 12.
    /// </summary>
    IEnumerator Odbrojavanje(int sec)
    {
        int i = sec;
        BrojSekundi.text = i.ToString();
        while (KrenuoKupovinu == false && i>0)
        {
            yield return new WaitForSeconds(0.001f);
            i--;
            BrojSekundi.text = i.ToString();
        }
        if(i <= 0){
            PotvrdioSmrt();
        }else{
            preostaloVreme = i;
        }
    }


   /// <summary>
   /// Returns the name of the first object hit within 70 units along the camera ray through the
   /// screen point, or an empty string.
   /// </summary>
   string RaycastFunct(Vector3 tach)
     {
            RaycastHit hit;
		Ray ray;

           ray = Camera.main.ScreenPointToRay (tach+new Vector3(0,0,4.71f));
			bool pogodak = Physics.Raycast (ray, out hit, 70);
			if (pogodak == true)
			{
				
					return hit.transform.name;
				}
           
			return string.Empty;




    }
	

	


    void AnimateButton(GameObject btn, int Onoff)
    {
    }


    /// <summary>
    /// A set PotvrdjenaSmrt shows the failed screen; a cleared one shows the passed screen.
    /// </summary>
    IEnumerator Reklame(){
		if(PotvrdjenaSmrt){
			NijeProsaoEkran.SetActive(true);
		}else{
			ProsaoEkran.SetActive(true);
		}

		yield return null;
	}
}
