/*
 * Edits per-level monster settings for levels 1 to 11 through clickable 3D buttons, shown on
 * TextMesh labels. Start loads the level stored under "nivo" (default 1), and Prikazi reads that
 * level's three arrays from PlayerPrefsX into fields. Update raycasts each mouse click and changes
 * those same arrays and labels. Switching level or saving calls Zapamti first, which balances the
 * totals and writes the arrays back.
 */
using UnityEngine;

public class TestPodesavanjaMonstera : MonoBehaviour {
	public TextMesh[] brojMonsteraPoTipu,PauzeIzmedjuTalasa,brojMonsteraPoTalasu;
	public Transform[] DugmiciPlusZaBrojMonsteraPoTipu,DugmiciMinusZaBrojMonsteraPoTipu,DugmiciPlusZaPauzeIzmedjuTalasa
	,DugmiciMinusZaPauzeIzmedjuTalasa,DugmiciPlusZaBrojMonsteraPoTalasu,DugmiciMinusZaBrojMonsteraPoTalasu;
	public TextMesh Nivo;

	public Transform DugmeSledeci,DugmePrethodni,SaveAndExit;
	int level;
	int[] brojMonsteraPoTipuarray,brojMonsteraPoTalasuarray;	
	float[] PauzeIzmedjuTalasaarray;

	public GameObject OsnovniHolder;

	void Start()
	{
		level=PlayerPrefs.GetInt("nivo",1);
		Nivo.text=level.ToString();
		Prikazi(level);
	}

	void Prikazi(int level){
		brojMonsteraPoTipuarray=PlayerPrefsX.GetIntArray("brpotipu"+level.ToString());
		brojMonsteraPoTalasuarray=PlayerPrefsX.GetIntArray("brpotalasu"+level.ToString());
		PauzeIzmedjuTalasaarray=PlayerPrefsX.GetFloatArray("pauze"+level.ToString());
		// Needs at least 13 entries in each int array and 14 in the pause array, because pause
		// label a shows element a+1. Pause element 0 is never shown or edited here.
		for(int a=0;a<13;a++)
		{
			brojMonsteraPoTipu[a].text=brojMonsteraPoTipuarray[a].ToString();
			brojMonsteraPoTalasu[a].text=brojMonsteraPoTalasuarray[a].ToString();
			PauzeIzmedjuTalasa[a].text=PauzeIzmedjuTalasaarray[a+1].ToString();
		}
	}


		void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				// Each of the 13 rows tests its own buttons. A minus click applies only while the
				// value is above zero, so nothing drops below 0.
				for(int a=0;a<13;a++)
				{
				if(hit.transform==DugmiciPlusZaBrojMonsteraPoTipu[a].transform)
				{
				
					brojMonsteraPoTipuarray[a]=brojMonsteraPoTipuarray[a]+1;
					brojMonsteraPoTipu[a].text=brojMonsteraPoTipuarray[a].ToString();
				}
				if(hit.transform==DugmiciMinusZaBrojMonsteraPoTipu[a].transform && brojMonsteraPoTipuarray[a]>0 )
				{
					brojMonsteraPoTipuarray[a]=brojMonsteraPoTipuarray[a]-1;
					brojMonsteraPoTipu[a].text=brojMonsteraPoTipuarray[a].ToString();
				}

				if(hit.transform==DugmiciPlusZaPauzeIzmedjuTalasa[a].transform)
				{
					PauzeIzmedjuTalasaarray[a+1]=PauzeIzmedjuTalasaarray[a+1]+1;
					PauzeIzmedjuTalasa[a].text=PauzeIzmedjuTalasaarray[a+1].ToString();
				}
				if(hit.transform==DugmiciMinusZaPauzeIzmedjuTalasa[a].transform && PauzeIzmedjuTalasaarray[a+1]>0)
				{
					PauzeIzmedjuTalasaarray[a+1]=PauzeIzmedjuTalasaarray[a+1]-1;
					PauzeIzmedjuTalasa[a].text=PauzeIzmedjuTalasaarray[a+1].ToString();
				}

				if(hit.transform==DugmiciPlusZaBrojMonsteraPoTalasu[a].transform)
				{
					brojMonsteraPoTalasuarray[a]=brojMonsteraPoTalasuarray[a]+1;
					brojMonsteraPoTalasu[a].text=brojMonsteraPoTalasuarray[a].ToString();
				}
				if(hit.transform==DugmiciMinusZaBrojMonsteraPoTalasu[a].transform && brojMonsteraPoTalasuarray[a]>0)
				{
					brojMonsteraPoTalasuarray[a]=brojMonsteraPoTalasuarray[a]-1;
					brojMonsteraPoTalasu[a].text=brojMonsteraPoTalasuarray[a].ToString();
				}
				}

				// Next works only below 11 and Previous only above 1, so the level stays in 1..11.
				// Zapamti runs before the level changes so the edits are stored under the old
				// level's keys.
				if(hit.transform==DugmeSledeci.transform && level<11)
				{
				 Zapamti(level);
				 level=level+1;
				 Nivo.text=level.ToString();
				 Prikazi(level);
				}

				if(hit.transform==DugmePrethodni.transform && level >1)
				{
				Zapamti(level);
				level+=-1;
				Nivo.text=level.ToString();
				 Prikazi(level);
				}
				if(hit.transform==SaveAndExit.transform)
				{
					// Enables the holder, saves the current level, then hides this object.
					OsnovniHolder.SetActive(true);
					Zapamti(level);
					gameObject.SetActive(false);
				}
			}}
	}


	void Zapamti(int lv){
		// suma totals the per-wave counts and sumatalasi the per-type counts. Any gap is added to
		// type 0 or to wave 12 so both totals match. For example, waves 20 and types 17 gives type
		// 0 three more.
		int suma=0;
		int sumatalasi=0;
		
		for(int a=0;a<13;a++)
		{
		suma=suma+brojMonsteraPoTalasuarray[a];
		sumatalasi=sumatalasi+brojMonsteraPoTipuarray[a];
		}
		if(suma>sumatalasi){
		brojMonsteraPoTipuarray[0]=brojMonsteraPoTipuarray[0]+suma-sumatalasi;
		}
		else if(sumatalasi>suma)
		{
		brojMonsteraPoTalasuarray[12]=brojMonsteraPoTalasuarray[12]+sumatalasi-suma;			
		}
		PlayerPrefsX.SetIntArray("brpotipu"+lv.ToString(),brojMonsteraPoTipuarray);
		PlayerPrefsX.SetIntArray("brpotalasu"+lv.ToString(),brojMonsteraPoTalasuarray);
		PlayerPrefsX.SetFloatArray("pauze"+lv.ToString(),PauzeIzmedjuTalasaarray);
		Debug.Log("Sacuvao sam!!!!!! valjda");


	}


}
