/*
 * Sets the level backdrop once at start, based on the level stored under nivo in PlayerPrefs. Each
 * case loads textures from Resources into two arrays of seven materials: front layers with an i
 * suffix and back layers without. Because the textures are set on the materials themselves, every
 * renderer using them changes. Some levels also enable a level-specific object and rescale and
 * move the front group. Levels outside 1 to 12 match no case and change nothing.
 */
using UnityEngine;

public class PodesiPozadinu : MonoBehaviour {
	/// <summary>
	/// Both arrays need at least seven entries, because the loops write indices 0 to 6.
	/// </summary>
	public Material[] PozadineIspred;//7 instanci u nizu
	public Material[] PozadineIza;//7 instanci u nizu
	public GameObject SvePozadineIspred;
	public GameObject MaskaZaRonjenje;//Za pozadinu broj 4
	public GameObject Nivo2;
	public GameObject Nivo3;
	public GameObject Nivo4;
	public GameObject Nivo9;
	public GameObject Nivo12;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 when nivo was never saved, and 0 matches no case.
		int trenutniNivo = PlayerPrefs.GetInt("nivo");
		switch(trenutniNivo){
		
		//pozadina broj 1
		case 1:
			// i runs 1 to 7 to match file names and is shifted down by one for the index; for
			// level 1, slot 0 gets Pozadine/1/1i in front and Pozadine/1/1 behind.
			for(int i=1;i<8;i++){
				// The as Texture cast yields null when the resource is missing or is not a
				// texture, which leaves the material without a main texture.
				PozadineIspred[i-1].mainTexture = Resources.Load("Pozadine/1/" + i.ToString() + "i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/1/" + i.ToString()) as Texture;
			}
			// Only some cases set the scale and position; levels 7 and 9 to 12 keep the front
			// group as placed in the scene.
			SvePozadineIspred.transform.localScale = new Vector3(1,0.7f,1);
			SvePozadineIspred.transform.localPosition = new Vector3(-56,-3,0);
			break;
		
		//pozadina broj 2
		case 2:
			Nivo2.SetActive(true);
			for(int i=1;i<8;i++){
				PozadineIspred[i-1].mainTexture = Resources.Load("Pozadine/2/" + i.ToString() + "i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/2/" + i.ToString()) as Texture;
			}
			SvePozadineIspred.transform.localScale = new Vector3(1,1.2f,1);
			SvePozadineIspred.transform.localPosition = new Vector3(-56,2,0);
			break;
		
		//pozadina broj 3
		case 3:
			Nivo3.SetActive(true);
			for(int i=1;i<8;i++){
				PozadineIspred[i-1].mainTexture = Resources.Load("Pozadine/3/" + i.ToString() + "i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/3/" + i.ToString()) as Texture;
			}
			SvePozadineIspred.transform.localScale = new Vector3(1,1.2f,1);
			SvePozadineIspred.transform.localPosition = new Vector3(-56,2,0);
			break;
			
		//pozadina broj 4
		case 4:
			Nivo4.SetActive(true);
			// Level 4 also enables MaskaZaRonjenje besides its level object.
			MaskaZaRonjenje.SetActive(true);
			for(int i=1;i<8;i++){
				PozadineIspred[i-1].mainTexture = Resources.Load("Pozadine/4/" + i.ToString() + "i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/4/" + i.ToString()) as Texture;
			}
			SvePozadineIspred.transform.localScale = new Vector3(1,0.65f,1);
			SvePozadineIspred.transform.localPosition = new Vector3(-56,-3.5f,0);

			break;
		
		//pozadina broj 6
		case 6:
			// Level 6 reads folder 5, and every front slot gets the same 1i texture.
			for(int i=1;i<8;i++){
				PozadineIspred[i-1].mainTexture =  Resources.Load("Pozadine/5/1i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/5/" + i.ToString()) as Texture;
			}
			SvePozadineIspred.transform.localScale = new Vector3(1,1.17f,1);
			SvePozadineIspred.transform.localPosition = new Vector3(-56,1.7f,0);
			break;
		
		//pozadina broj 5
		case 5:
			// Level 5 reads from folder 6.
			for(int i=1;i<8;i++){
				PozadineIspred[i-1].mainTexture = Resources.Load("Pozadine/6/" + i.ToString() + "i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/6/" + i.ToString()) as Texture;
			}
			SvePozadineIspred.transform.localScale = new Vector3(1,1.05f,1);
			SvePozadineIspred.transform.localPosition = new Vector3(-56,0.5f,0);
			break;
		
		//pozadina broj 7
		case 7:
			for(int i=1;i<8;i++){
				// Level 7 repeats 1i in every front slot.
				PozadineIspred[i-1].mainTexture =  Resources.Load("Pozadine/7/1i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/7/" + i.ToString()) as Texture;
			}
			break;
		
		//pozadina broj 8
		case 8:
			for(int i=1;i<8;i++){
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/8/" + i.ToString()) as Texture;
			}
			// Level 8 cycles three front textures as 1, 2, 3, 1, 2, 3, 3 across the seven slots.
			PozadineIspred[0].mainTexture = Resources.Load("Pozadine/8/1i") as Texture;
			PozadineIspred[1].mainTexture = Resources.Load("Pozadine/8/2i") as Texture;
			PozadineIspred[2].mainTexture = Resources.Load("Pozadine/8/3i") as Texture;
			PozadineIspred[3].mainTexture = Resources.Load("Pozadine/8/1i") as Texture;
			PozadineIspred[4].mainTexture = Resources.Load("Pozadine/8/2i") as Texture;
			PozadineIspred[5].mainTexture = Resources.Load("Pozadine/8/3i") as Texture;
			PozadineIspred[6].mainTexture = Resources.Load("Pozadine/8/3i") as Texture;
			SvePozadineIspred.transform.localScale = new Vector3(1,1.12f,1);
			SvePozadineIspred.transform.localPosition = new Vector3(-56,1.2f,0);
			break;
					//pozadina broj 9
		case 9:
			// Levels 9 and 10 load every slot by number; only level 9 enables a level object.
			Nivo9.SetActive(true);
			for(int i=1;i<8;i++){
				PozadineIspred[i-1].mainTexture = Resources.Load("Pozadine/9/" + i.ToString() + "i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/9/" + i.ToString()) as Texture;
			}
			break;
		
		//pozadina broj 10
		case 10:
			for(int i=1;i<8;i++){
				PozadineIspred[i-1].mainTexture =  Resources.Load("Pozadine/10/" + i.ToString() + "i") as Texture;
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/10/" + i.ToString()) as Texture;
			}
			break;
		
		//pozadina broj 11
		case 11:
			for(int i=1;i<8;i++){
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/11/" + i.ToString()) as Texture;
			}
			// Level 11 alternates 1i and 2i and ends on 3i.
			PozadineIspred[0].mainTexture = Resources.Load("Pozadine/11/1i") as Texture;
			PozadineIspred[1].mainTexture = Resources.Load("Pozadine/11/2i") as Texture;
			PozadineIspred[2].mainTexture = Resources.Load("Pozadine/11/1i") as Texture;
			PozadineIspred[3].mainTexture = Resources.Load("Pozadine/11/2i") as Texture;
			PozadineIspred[4].mainTexture = Resources.Load("Pozadine/11/1i") as Texture;
			PozadineIspred[5].mainTexture = Resources.Load("Pozadine/11/2i") as Texture;
			PozadineIspred[6].mainTexture = Resources.Load("Pozadine/11/3i") as Texture;
			break;
		
		//pozadina broj 12
		case 12:
			// Level 12 uses the same front pattern as level 11 from its own folder and enables
			// Nivo12.
			Nivo12.SetActive(true);
			for(int i=1;i<8;i++){
				PozadineIza[i-1].mainTexture = Resources.Load("Pozadine/12/" + i.ToString()) as Texture;
			}
			PozadineIspred[0].mainTexture = Resources.Load("Pozadine/12/1i") as Texture;
			PozadineIspred[1].mainTexture = Resources.Load("Pozadine/12/2i") as Texture;
			PozadineIspred[2].mainTexture = Resources.Load("Pozadine/12/1i") as Texture;
			PozadineIspred[3].mainTexture = Resources.Load("Pozadine/12/2i") as Texture;
			PozadineIspred[4].mainTexture = Resources.Load("Pozadine/12/1i") as Texture;
			PozadineIspred[5].mainTexture = Resources.Load("Pozadine/12/2i") as Texture;
			PozadineIspred[6].mainTexture = Resources.Load("Pozadine/12/3i") as Texture;
			break;
		
		}
	}
}
