/*
 * Links the game scenes to the Android activity. Outgoing requests (sign-in, leaderboard, cloud
 * save, ads, notifications, analytics, rating) fetch the current activity through UnityPlayer and
 * call a Java method by name, while handlers that take a string receive the results by name.
 * Rewards from purchases and watched videos are stored as counters and flags in PlayerPrefs, and
 * the screen that shows them is then asked to refresh with SendMessage. PrvaScena selects which
 * screens get notified: the menu screens when true, UmreoEkran when false. The online flag gates
 * GetMore, KupiStivena and the KupiBooster methods, and jednom lets VracaSeUAktivnost keep at most
 * one DozvoliPauzuPlejera call pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
	
public class Komunikacija : MonoBehaviour
{
	
	/// <summary>
	/// Working copies for the read-increment-write in the Kupio methods; the persisted counts live
	/// in PlayerPrefs.
	/// </summary>
	private int booster1;
	private int booster2;
	private int booster3;
	private int zivoti;
	
	/// <summary>
	/// When true, handlers notify PrviEkran, DrugiEkran, TimeGame and the other menu objects; when
	/// false, only the revive handlers act, through UmreoEkran, while SettingsEkran is notified
	/// either way.
	/// </summary>
	public bool PrvaScena = true;
	public GameObject UmreoEkran;
	public GameObject PrviEkran;
	public GameObject DrugiEkran;
	public GameObject TimeGame;
	public GameObject SettingsEkran;
	public GameObject FacebookEkran;
	public GameObject GoogleEkran;
	public GameObject LeaderBoardEkran;
	public GameObject EkranNemaVideoOglasa;
	public GameObject EkranNijeOnline;
	
	private bool smeFacebookLogIn;
	private bool smeGoogleLogIn;


	

	/// <summary>
	/// Static, so one value is shared by all instances and persists across scene loads;
	/// UlogujSeNaGoogle branches on this field, not on the GoogleLogovan key.
	/// </summary>
	public static bool GoogleLoged  = false;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// OVE PORUKE SE DOBIJAJU IZ JAVE | END
	void OtkljucaoSveNivoe ()
	{
			// Writes 11 into OtkljucanoDo, the same key that CloudSaveVraca overwrites and
			// UlogovaoSeNaGoogle uploads.
			PlayerPrefs.SetInt ("OtkljucanoDo", 11);
			if (PrvaScena) {
					// DontRequireReceiver turns the call into a no-op if no script on DrugiEkran
					// has OtkljucaoNivoe.
					DrugiEkran.SendMessage ("OtkljucaoNivoe", SendMessageOptions.DontRequireReceiver);
			}
	}
	
	/// <summary>
	/// The string is ignored; a life is granted exactly as in KupioZivote.
	/// </summary>
	void DobioZivotSaFacea (string t)
	{
			KupioZivote ();
	}
	void KupioZivote ()
	{
			Debug.Log ("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ Kupio zivote");
			// A missing BrojZivota key reads as 0, so the first purchase stores 1; a stored 3
			// becomes 4.
			zivoti = PlayerPrefs.GetInt ("BrojZivota");
			zivoti++;
			PlayerPrefs.SetInt ("BrojZivota", zivoti);
			if (PrvaScena) {
					// Sent without DontRequireReceiver, so Unity reports an error if TimeGame has
					// no RefreshujZivote receiver.
					TimeGame.SendMessage ("RefreshujZivote");
			}
	}
	void KupioStivena ()
	{
			Debug.Log ("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ Kupio stivena");
			// A flag string, not a count, so repeated purchases leave the same state.
			PlayerPrefs.SetString ("StivenKupljen", "otkljucan");
			if (PrvaScena) {
					// GameObject.Find searches by name at call time and only sees active objects.
					GameObject.Find ("EkranZaStivenaLocked").SendMessage ("OtkljucajStivena", SendMessageOptions.DontRequireReceiver);
			}
	}
	void KupioBooster1 ()
	{
			Debug.Log ("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ Kupio booster1");
			// Each booster keeps its own key; a missing key counts as 0, so the first grant stores
			// 1.
			booster1 = PlayerPrefs.GetInt ("booster1");
			booster1 = booster1 + 1;
			PlayerPrefs.SetInt ("booster1", booster1);
			Debug.Log ("kupio prvi booster");
			if (PrvaScena) {
					// Ekran4 is looked up by name on every grant, and is found only while it is
					// active.
					GameObject.Find ("Ekran4").SendMessage ("RefreshujBoostere", SendMessageOptions.DontRequireReceiver);
			}
	}
	void KupioBooster2 ()
	{
			Debug.Log ("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ Kupio booster2");
			booster2 = PlayerPrefs.GetInt ("booster2");
			booster2 = booster2 + 1;
			PlayerPrefs.SetInt ("booster2", booster2);
			Debug.Log ("kupio drugi booster");
			if (PrvaScena) {
					GameObject.Find ("Ekran4").SendMessage ("RefreshujBoostere", SendMessageOptions.DontRequireReceiver);
			}
	}
	void KupioBooster3 ()
	{
			Debug.Log ("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ Kupio booster3");
			booster3 = PlayerPrefs.GetInt ("booster3");
			booster3 = booster3 + 1;
			PlayerPrefs.SetInt ("booster3", booster3);
			Debug.Log ("kupio treci booster");
			if (PrvaScena) {
					GameObject.Find ("Ekran4").SendMessage ("RefreshujBoostere", SendMessageOptions.DontRequireReceiver);
			}
	}
	
	void KupioOzivi ()
	{
			// Revive results are acted on only outside PrvaScena, where UmreoEkran is the
			// receiver.
			if (!PrvaScena) {
					Debug.Log ("<<<<<<<<<<<<<<<<<<<<<<<<<KUPIO SAM OZIVI>>>>>>>>>>>>>>>>>>>>>>>");
					// Sent without DontRequireReceiver, so UmreoEkran must have a Kupio method.
					UmreoEkran.SendMessage ("Kupio");
			}
	}
	
	void OtkazaoOzivi (){
			if (!PrvaScena) {
					UmreoEkran.SendMessage ("OtkazaoKupovinu");
			}
	}

	
	
	/// <summary>
	/// The argument is ignored; UlogujSeNaFace tests only whether FacebookLoged exists, never the
	/// stored "a".
	/// </summary>
	void UlogovaoSeNaFacebook (string p){
			Debug.Log ("logovan na face");
			PlayerPrefs.SetString ("FacebookLoged", "a");
			if (PrvaScena) {
					PrviEkran.SendMessage ("LogovaoSeNaFacebook", SendMessageOptions.DontRequireReceiver);
					FacebookEkran.SendMessage ("LogovaoSeNaFacebook", SendMessageOptions.DontRequireReceiver);
			}
			// Notified in both scenes, so SettingsEkran must be assigned in each.
			SettingsEkran.SendMessage ("LogovaoSeNaFacebook", SendMessageOptions.DontRequireReceiver);
	}

	void IzlogovaoSeNaFacebook (string p){
			Debug.Log ("Izlogovan na face");
			// Deleting the key is what sends the next UlogujSeNaFace call to the sign-in branch.
			PlayerPrefs.DeleteKey("FacebookLoged");
			if (PrvaScena) {
					PrviEkran.SendMessage ("IzlogovaoSeNaFacebook", SendMessageOptions.DontRequireReceiver);
					FacebookEkran.SendMessage ("IzlogovaoSeNaFacebook", SendMessageOptions.DontRequireReceiver);
			}
			SettingsEkran.SendMessage ("IzlogovaoSeNaFacebook", SendMessageOptions.DontRequireReceiver);
	}

    

	/// <summary>
	/// Does nothing, so GoogleLoged keeps whatever value it already had.
	/// </summary>
	void NeuspesnoNaGoogle (string p){
	}

	void UlogovaoSeNaGoogle (string p){
			GoogleLoged = true;
			Debug.Log ("Logovao se na google");
			PlayerPrefs.SetString ("GoogleLogovan", "a");
			if (PrvaScena){
					PrviEkran.SendMessage ("LogovaoSeNaGoogle", SendMessageOptions.DontRequireReceiver);
					GoogleEkran.SendMessage ("LogovaoSeNaGoogle", SendMessageOptions.DontRequireReceiver);
					LeaderBoardEkran.SendMessage ("LogovaoSeNaGoogle", SendMessageOptions.DontRequireReceiver);
			}
			SettingsEkran.SendMessage ("LogovaoSeNaGoogle", SendMessageOptions.DontRequireReceiver);
			
			// A missing OtkljucanoDo reads as 0; the value is uploaded as a decimal string, e.g. 7
			// becomes "7".
			int nivo = PlayerPrefs.GetInt("OtkljucanoDo");
			SacuvajNaCloud(nivo.ToString());
	}
	
	public void IzlogovaoSeNaGoogle (string p){
			// Clearing GoogleLoged sends the next UlogujSeNaGoogle call to sign-in; the
			// GoogleLogovan key is removed separately.
			GoogleLoged = false;
			Debug.Log ("Izlogovao se sa google");
			PlayerPrefs.DeleteKey("GoogleLogovan");
			if (PrvaScena) {
					// Unlike sign-in, only PrviEkran is told here, not GoogleEkran or
					// LeaderBoardEkran.
					PrviEkran.SendMessage ("IzlogovaoSeNaGoogle", SendMessageOptions.DontRequireReceiver);
			}
			SettingsEkran.SendMessage ("IzlogovaoSeNaGoogle", SendMessageOptions.DontRequireReceiver);
	}

	public void CloudSaveVraca(string nivoString){
		// int.Parse throws on an empty or non-numeric string, leaving PlayerPrefs untouched; "5"
		// sets OtkljucanoDo to 5 even if the local value was higher.
		int nivo = int.Parse(nivoString);
		PlayerPrefs.SetInt("OtkljucanoDo",nivo);
		// Flushes prefs to disk immediately instead of waiting for the application to quit.
		PlayerPrefs.Save();
		if (PrvaScena) {
			// The original string is forwarded, not the parsed int.
			DrugiEkran.SendMessage ("CloudRezultat", nivoString, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	void JezikIzSistemaJe (string jezik){
			// The string is stored unchanged under a key with the same name as the method.
			PlayerPrefs.SetString ("JezikIzSistemaJe", jezik);
	}
	// OVE PORUKE SE DOBIJAJU IZ JAVE | END
	


	
	
	// FACEBOOK
	
	void UlogujSeNaFace ()
	{
			// UlogujSeNaGoogle writes 1 to this same field.
			GlavnaPrviMeni.FB = 2;
			// Acts as a toggle: with no FacebookLoged key it signs in; otherwise it signs out
			// locally first, then on the Java side.
			if (!PlayerPrefs.HasKey ("FacebookLoged")) {
					using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
									// FacebookScore calls the same Java method with a score in
									// this argument; here it is -1.
									currentActivity.Call ("FacebookSignIn", -1);
							}
					}
			} else {
					// Local state and screens change before the Java sign-out call is made.
					IzlogovaoSeNaFacebook ("nesto");
					using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
									currentActivity.Call ("FacebookSignOut", -1);
							}
					}
			}
	}
	
	
	/// <summary>
	/// Reuses FacebookSignIn, passing the score where UlogujSeNaFace passes -1.
	/// </summary>
	void FacebookScore (int score)
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("FacebookSignIn", score);
					}
			}
	}
	
	void FacebookLike ()
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("FacebookLike");
					}
			}
	}
	
	void AskFriends ()
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("AskFriends");
					}
			}
	}
	
	// FACEBOOK - end
	
	
	
	
	// GOOGLE
	void UlogujSeNaGoogle ()
	{
			GlavnaPrviMeni.FB = 1;
			// GoogleLoged is set true before the Java sign-in call, so a second call made before
			// any result arrives takes the sign-out branch.
			if (!GoogleLoged) {
					GoogleLoged = true;
					using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
									currentActivity.Call ("GooglePlusSignIn");
							}
					}
			} else {
					// The string is a placeholder; IzlogovaoSeNaGoogle ignores it.
					IzlogovaoSeNaGoogle ("aaa");
					using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
									currentActivity.Call ("GooglePlusSignOut");
							}
					}
			}
	}
	
	void LeaderBoard ()
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("Leaderboard");
					}
			}
	}
	
	void PublishScore (string score)
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("PublishScore", score);
					}
			}
	}
	
	/// <summary>
	/// Called by UlogovaoSeNaGoogle after each sign-in, with OtkljucanoDo as a string.
	/// </summary>
	void SacuvajNaCloud(string nivo){
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("SacuvajNaCloud", nivo);
					}
			}
	}
	
	// GOOGLE - END

	

	
	




	
	void Awake ()
	{
			// Registering in Awake means the ad library's callbacks are routed here before any
			// Start method runs.
			ApplifierImpactMobile.setCampaignsAvailableDelegate (ApplifierImpactCampaignsAvailable);
			ApplifierImpactMobile.setCloseDelegate (ApplifierImpactClose);
			ApplifierImpactMobile.setOpenDelegate (ApplifierImpactOpen);
			ApplifierImpactMobile.setCampaignsFetchFailedDelegate (ApplifierImpactCampaignsFetchFailed);
			ApplifierImpactMobile.setVideoCompletedDelegate (ApplifierImpactVideoCompleted);
			ApplifierImpactMobile.setVideoStartedDelegate (ApplifierImpactVideoStarted);
	}
	
	public void ApplifierImpactCampaignsAvailable (){
			Debug.Log ("IMPACT: CAMPAIGNS READY!");
			// The only place _campaignsAvailable is set.
			_campaignsAvailable = true;

	}
	
	public void ApplifierImpactCampaignsFetchFailed ()
	{
			Debug.Log ("IMPACT: CAMPAIGNS FETCH FAILED!");
	}
	
	public void ApplifierImpactOpen ()
	{
			Debug.Log ("IMPACT: OPEN!");
	}
	
	public void ApplifierImpactClose ()
	{
			Debug.Log ("IMPACT: CLOSE!");
	}
	
	/// <summary>
	/// Rewards only unskipped videos. The reward is chosen by the key set through setRewardItemKey,
	/// e.g. KupiBooster2 sets Key1385475240772 and completion then calls KupioBooster2. An unknown
	/// key grants nothing.
	/// </summary>
	public void ApplifierImpactVideoCompleted (string rewardItemKey, bool skipped)
	{
			
			Debug.Log ("IMPACT: VIDEO COMPLETE : " + rewardItemKey + " - skipped : " + skipped);
			if (skipped == false) {
					if (rewardItemKey == "Key1385475201710"){
							Debug.Log ("dodaj booster health");
							KupioBooster1();
					}
					else if (rewardItemKey == "Key1385475240772"){
							Debug.Log ("dodaj booster stit");
							KupioBooster2();
					}
					else if (rewardItemKey == "Key1385475268535"){
							Debug.Log ("dodaj booster macevi");
							KupioBooster3();
					}
					else if (rewardItemKey == "Key1385474111090"){
							Debug.Log ("otkljucaj Stivena");
							KupioStivena();
					}
				else if (rewardItemKey == "Key1385475296345"){
							Debug.Log ("dodaj zivot");
							KupioZivote();
					}
			} else {
					
			}
	}
	
	public void ApplifierImpactVideoStarted ()
	{
			Debug.Log ("IMPACT: VIDEO STARTED!");
	}
	
	private bool _campaignsAvailable;
	
	private float tajmskejl;
		
	
	void OtkljucajNivoe(){
	
	}
	
	/// <summary>
	/// 1 asks AddColonyRenvoriaGame to play video 5; 2 tries ApplifierImpact with the life key,
	/// then falls back to PustiVunglu("zivot") only in scene PrvaScena. Other values do nothing
	/// while online.
	/// </summary>
	void GetMore (int AdColonyIliEverPlay)	// 1 - adcolony 	2 - evrplay
	{
		if(online){
			if (AdColonyIliEverPlay == 1) {
				Debug.Log ("Proba da se pusti AdColony");
				// The 5 here lines up with 4 in KupiStivena and 1 to 3 in KupiBooster1 to
				// KupiBooster3.
				GameObject.Find ("AddColonyRenvoriaGame").SendMessage ("pustiVideo", 5);	// brue !!! 5
			} else if (AdColonyIliEverPlay == 2) {
				Debug.Log ("Nema AdColony pa proba da se pusti EverPlay");			
				// Both checks must pass before the key is set, because that key decides the reward
				// in ApplifierImpactVideoCompleted.
				if (ApplifierImpactMobile.canShowCampaigns () && ApplifierImpactMobile.canShowImpact ()) {
					ApplifierImpactMobile.setRewardItemKey ("Key1385475296345"); // brue !!! 5
					ApplifierImpactMobile.showImpact ();
				} else {
							
						// Compares the loaded scene's name with the string "PrvaScena",
						// independently of the PrvaScena field.
						if (Application.loadedLevelName == "PrvaScena") {
							// znaci da je iz ekrana2 i da mu se da video za zivote
							PustiVunglu("zivot");
						} else {
							// No video will play, so the pause block is released through
							// VracaSeUAktivnost.
							VracaSeUAktivnost(string.Empty);
						}
				}
			}
		}
		else {
			VracaSeUAktivnost(string.Empty);
			// Offline: the pause block is released and the offline screen is shown instead of any
			// video.
			EkranNijeOnline.SetActive(true);
		}
	}
	
	/// <summary>
	/// zakoje is passed through unchanged; the callers pass "zivot", "Stiven", "b1", "b2" or "b3".
	/// </summary>
	public void PustiVunglu (string zakoje){
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("PustiVunglu",zakoje);
					}
			}
	}
	
	/// <summary>
	/// Unlike VunglaNemaOglase, this also releases the pause block before showing the no-video
	/// screen.
	/// </summary>
	public void NemaNiVungla(){
		VracaSeUAktivnost(string.Empty);
		EkranNemaVideoOglasa.SetActive(true);
	}
	
	
	/// <summary>
	/// Same flow as GetMore, with video 4, the Stiven key and the "Stiven" fallback.
	/// </summary>
	void KupiStivena (int AdColonyIliEverPlay)
	{	// 1 - adcolony, 2 - everplay
	
			Debug.Log ("Komuninkacija pozvan KupiStivena");
			
			if (online) {
				if (AdColonyIliEverPlay == 1) {
						Debug.Log ("Proba da se pusti AdColony");
						GameObject.Find ("AddColonyRenvoriaGame").SendMessage ("pustiVideo", 4);	// brue 4
				} else if (AdColonyIliEverPlay == 2) {
						Debug.Log ("Nema AdColony pa proba da se pusti EverPlay");
						if (ApplifierImpactMobile.canShowCampaigns () && ApplifierImpactMobile.canShowImpact ()) {
								ApplifierImpactMobile.setRewardItemKey ("Key1385474111090");				// 4
								ApplifierImpactMobile.showImpact ();
						} else {
							if (Application.loadedLevelName == "PrvaScena") {
								// znaci da je iz ekrana7 i da mu se da video za Stivena
								PustiVunglu("Stiven");
							} else {
								VracaSeUAktivnost(string.Empty);
							}
						}
				}
			}
			else {
				VracaSeUAktivnost(string.Empty);
				EkranNijeOnline.SetActive(true);
			}
	}
	
	
	/// <summary>
	/// Values other than 1 and 2 lead to no action while online.
	/// </summary>
	void KupiBooster1 (int AdColonyIliEverPlay)
	{	// 1 - adcolony, 2 - everplay, 3 - iz game gde se direktno kupuje
			Debug.Log ("Komuninkacija pozvan KupiBooster1");
			if (online) {
				if (AdColonyIliEverPlay == 1) {
						GameObject.Find ("AddColonyRenvoriaGame").SendMessage ("pustiVideo", 1);
				} else if (AdColonyIliEverPlay == 2) {
						Debug.Log ("Nema AdColony pa proba da se pusti EverPlay");
						if (ApplifierImpactMobile.canShowCampaigns () && ApplifierImpactMobile.canShowImpact ()) {
								ApplifierImpactMobile.setRewardItemKey ("Key1385475201710");			// 1
								ApplifierImpactMobile.showImpact ();
						} else {
							if (Application.loadedLevelName == "PrvaScena") {
								// znaci da je iz ekrana2 i da mu se da video za booster 1
								PustiVunglu("b1");
							} else {
								VracaSeUAktivnost(string.Empty);
							}
						}
				}
			}
			else {
				VracaSeUAktivnost(string.Empty);
				EkranNijeOnline.SetActive(true);
			}
	}
	
	void KupiBooster2 (int AdColonyIliEverPlay)
	{
			Debug.Log ("Komuninkacija pozvan KupiBooster2");
			if (online) {
				if (AdColonyIliEverPlay == 1) {
						GameObject.Find ("AddColonyRenvoriaGame").SendMessage ("pustiVideo", 2);
				} else if (AdColonyIliEverPlay == 2) {
						Debug.Log ("Nema AdColony pa proba da se pusti EverPlay");
						if (ApplifierImpactMobile.canShowCampaigns () && ApplifierImpactMobile.canShowImpact ()) {
								ApplifierImpactMobile.setRewardItemKey ("Key1385475240772");		// 2
								ApplifierImpactMobile.showImpact ();
						} else {
							if (Application.loadedLevelName == "PrvaScena") {
								// znaci da je iz ekrana2 i da mu se da video za booster 2
								PustiVunglu("b2");
							} else {
								VracaSeUAktivnost(string.Empty);
							}
						}
				}
			}
			else {
				VracaSeUAktivnost(string.Empty);
				EkranNijeOnline.SetActive(true);
			}
	}
	
	/// <summary>
	/// Same flow as KupiBooster1 with video 3, the third booster key and "b3".
	/// </summary>
	void KupiBooster3 (int AdColonyIliEverPlay){
			Debug.Log ("Komuninkacija pozvan KupiBooster3");
			if (online) {
				if (AdColonyIliEverPlay == 1) {
						GameObject.Find ("AddColonyRenvoriaGame").SendMessage ("pustiVideo", 3);
				}
				else if (AdColonyIliEverPlay == 2) {
						Debug.Log ("Nema AdColony pa proba da se pusti EverPlay");
						if (ApplifierImpactMobile.canShowCampaigns () && ApplifierImpactMobile.canShowImpact ()) {
								ApplifierImpactMobile.setRewardItemKey ("Key1385475268535"); 		//3
								ApplifierImpactMobile.showImpact ();
						} else {
							if (Application.loadedLevelName == "PrvaScena") {
								// znaci da je iz ekrana2 i da mu se da video za booster 3
								PustiVunglu("b3");
							} else {
								VracaSeUAktivnost(string.Empty);
							}
						}
				}
			}
			else {
				VracaSeUAktivnost(string.Empty);
				EkranNijeOnline.SetActive(true);
			}
	}
	
	void Ozivi ()
	{
			
	}
	
	void Tweet ()
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("Tweet");
					}
			}
	}
	
	void MoreApps ()
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("MoreApps");
					}
			}
	}
	
	void Rate ()
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("Rate");
					}
			}
	}
	
	void Reklame (string odakle)
	{
			// The ZabraniPauzuPlejera call is made before Reklame, so it reaches Java first.
			OnemoguciReklameNaFaceTwiGplus ();
			Debug.Log ("Reklameeeeeeeeee");
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("Reklame", odakle);
					}
			}
	}

	void UkljuciNotifikacije ()
	{
			// With no "notification" key neither Java call is made; any value other than "on"
			// switches notifications off.
			if (PlayerPrefs.HasKey ("notification")) {
					if (PlayerPrefs.GetString ("notification") == "on") {
							using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
									using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
											currentActivity.Call ("NotificationsOn");
									}
							}
					} else {
							using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
									using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
											currentActivity.Call ("NotificationsOff");
									}
							}
					}
			}
	}
	
	void UpaliNotifikacije ()
	{
			int broj = 51;
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("PushNotification", broj);
					}
			}
	}
	
	void ProcitajJezikSistema ()
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("KojiJezikEclipse");
					}
			}
	}
	
	public void FlurryEventPoceoNivo (int rbNivoa)
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("FlurryEventPoceoNivo", rbNivoa);
					}
			}
	}
	
	public void FlurryEventZavrsioNivo (int rbNivoa)
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("FlurryEventZavrsioNivo", rbNivoa);
					}
			}
	}
	
	public void OnemoguciReklameNaFaceTwiGplus ()
	{
			Debug.Log ("ZabraniPauzuPlejera");
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("ZabraniPauzuPlejera");
					}
			}
	}
		
	/// <summary>
	/// Waits one second, calls DozvoliPauzuPlejera, then resets jednom so a later VracaSeUAktivnost
	/// can schedule again.
	/// </summary>
	IEnumerator CekajDaDozvolisPauzuPlejera ()
	{
		
			yield return new WaitForSeconds (1);
			Debug.Log ("Dozvoli Pauzu Plejera");
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
							obj_Activity.Call ("DozvoliPauzuPlejera");
					}
			}
			jednom = true;
	}
	
	private bool jednom = true;
	
	public void VracaSeUAktivnost (string s)
	{
			
			// Calls made while one is pending are dropped; two calls within the same second
			// produce a single DozvoliPauzuPlejera.
			if (jednom) {
					jednom = false;
					StartCoroutine (CekajDaDozvolisPauzuPlejera ());
			}
	}
	
	public void ObustaviReklame ()
	{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("ObustaviReklame");
					}
			}
	}
	
	public void ProveriOnline(){
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
							currentActivity.Call ("ProveriOnline");
					}
			}
	}
	
	/// <summary>
	/// Defaults to false, so until Online("da") arrives every video request shows EkranNijeOnline;
	/// ProveriOnline asks the Java side for the status.
	/// </summary>
	private bool online;
	
	public void Online(string dailine){
			// Any string other than "da" or "ne" leaves the flag unchanged.
			if(dailine == "da"){
					online = true;	
			}else if(dailine == "ne"){
					online = false;
			}
			
	}

	/// <summary>
	/// String-argument entry points; the argument is ignored and the grant is the same as in the
	/// Kupio methods.
	/// </summary>
	public void KupioB1V (string s){
			KupioBooster1 ();
	}

	public void KupioB2V (string s){
			KupioBooster2 ();
	}

	public void KupioB3V (string s){
			KupioBooster3 ();
	}

	public void KupioZivotV (string s){
			KupioZivote ();
	}

	/// <summary>
	/// Unlike NemaNiVungla, this does not call VracaSeUAktivnost.
	/// </summary>
	public void VunglaNemaOglase (string s){
			EkranNemaVideoOglasa.SetActive(true);
	}

}
