using UnityEngine;

public class AdColonyRenvoria : MonoBehaviour {

	int currency = 0;
	string trenutnaZona = string.Empty;
	string zonaBooster1 = "YOUR_ZONE_ID_BOOSTER1";
	string zonaBooster2 = "YOUR_ZONE_ID_BOOSTER2";
	string zonaBooster3 = "YOUR_ZONE_ID_BOOSTER3";
	string zonaStevan = "YOUR_ZONE_ID_CHARACTER";
	string zonaZivoti = "YOUR_ZONE_ID_LIVES"; //get more

	void Start () {
		// Keeps this object alive across scene loads so the registered ad callbacks still have a
		// receiver.
		DontDestroyOnLoad(gameObject);	
	
		Initialize();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Initialize()
	{
		// Register to receive callbacks
		AdColony.OnVideoFinished        = OnVideoFinished;
		// Callbacks are assigned before Configure so no result can arrive without a handler.
		AdColony.OnV4VCResult           = OnV4VCResult;

		// Configure AdColony.  Only needs to be done once per app
		AdColony.Configure
		(
			"version:1.0,store:google",               // Arbitrary app version and name of store
			"YOUR_ADCOLONY_APP_ID",                   // AdColony app id
			zonaBooster1, zonaBooster2, zonaBooster3, zonaStevan,zonaZivoti// Full list of zone ids
		);
	}
	
	public void pustiVideo(int zona)
	{
		if(zona == 1)
			trenutnaZona = zonaBooster1;
		else if(zona == 2)
			trenutnaZona = zonaBooster2;
		else if(zona == 3)
			trenutnaZona = zonaBooster3;
		else if(zona == 4)
			trenutnaZona = zonaStevan;
		else if(zona == 5)
			trenutnaZona = zonaZivoti;
		
		// Values outside 1–5 leave trenutnaZona unchanged, so the zone chosen last time is played
		// again.
		PlayV4VCAd(trenutnaZona, false, false);
	}
	
	public void PlayV4VCAd (string zoneID, bool prePopup, bool postPopup) 
	{
		// Only attempt to play a V4VC ad if it is ready
		if (AdColony.IsV4VCAvailable(zoneID))
		{
			Debug.Log("Play AdColony V4VC Ad");
			
			if (prePopup) 
			{
				// Display a message and let the user decide whether or not to play
				// a V4VC ad
				AdColony.OfferV4VC(postPopup, zoneID);
			}
			else
			{
				// Show V4VC ad without a confirmation message
				AdColony.ShowV4VC(postPopup, zoneID);
			}
			
		}
		else
		{
			Debug.Log("V4VC Ad Not Available");
			
			// The fallback is picked by trenutnaZona, not by zoneID, so a direct call with another
			// zone still triggers the purchase for the zone last set by pustiVideo.
			if(trenutnaZona == zonaBooster1)
				GameObject.Find("Komunikacija").SendMessage("KupiBooster1",2);
			else if(trenutnaZona == zonaBooster2)
				GameObject.Find("Komunikacija").SendMessage("KupiBooster2",2);
			else if(trenutnaZona == zonaBooster3)
				GameObject.Find("Komunikacija").SendMessage("KupiBooster3",2);
			else if(trenutnaZona == zonaStevan)
				GameObject.Find("Komunikacija").SendMessage("KupiStivena",2);
			else if(trenutnaZona == zonaZivoti)
				GameObject.Find("Komunikacija").SendMessage("GetMore",2);
		}
	}
	
	void OnVideoFinished () 
	{
		Debug.Log("On Video Finished");
	}
	
	void OnV4VCResult (bool success, string name, int amount) 
	{
		if (success)
		{
			// The reward goes to the zone last chosen in pustiVideo, so choosing another zone
			// before this callback arrives changes which item is granted.
			if(trenutnaZona == zonaBooster1)
				GameObject.Find("Komunikacija").SendMessage("KupioBooster1");
			else if(trenutnaZona == zonaBooster2)
				GameObject.Find("Komunikacija").SendMessage("KupioBooster2");
			else if(trenutnaZona == zonaBooster3)
				GameObject.Find("Komunikacija").SendMessage("KupioBooster3");
			else if(trenutnaZona == zonaStevan)
				GameObject.Find("Komunikacija").SendMessage("KupioStivena");
			else if(trenutnaZona == zonaZivoti)
				GameObject.Find("Komunikacija").SendMessage("KupioZivote");
			
			Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);
			currency += amount;
		}
		else
		{
			// A failed or skipped ad returns the game to its activity without a reward.
			GameObject.Find("Komunikacija").SendMessage("VracaSeUAktivnost",string.Empty);
			Debug.LogWarning ("V4VC FAILED!");
		}
	}
}
