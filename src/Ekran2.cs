/*
 * Runs a sliding level-select screen whose tiles are indexed 0 to 11 across two pages of the
 * Levels object. The unlocked index comes from PlayerPrefs in OnEnable, or as a string in
 * CloudRezultat, and decides which tiles are dimmed, which tile pulses and which page is shown.
 * Update turns a left-button drag into horizontal movement clamped to LevoGranica and
 * DesnoGranica. On release it opens a tapped level, handles buttons by hit name, and then slides
 * over later frames toward x 0, x -24 or the press position. The dialog and life buttons behave as
 * on the other menu screens.
 */
using UnityEngine;

public class Ekran2 : MonoBehaviour {
	
	public float BrzinaSlide=10.0f;
	
	public GameObject[] Nivoi;
	public GameObject[] ZvezdiceHolderi;
	public GameObject[] CheckCmarCi;
	
	public GameObject KomunikacijaGame;
	public GameObject ZvukGame;
	
	int OtkljucanoDo;
	public GameObject[] SliciceNivoi;
	
	public GameObject PrviEkran;
	public GameObject TreciEkran;	
	
	public Transform TackicaLevo;
	public Transform TackicaDesno;
	
	Vector3 ManjaTackica=new Vector3(0.5f,0.5f,1);
	Vector3 VecaTackica=new Vector3(1,1,1);
	
	public float pozXSlider;	
	
	public GameObject Levels;
	
	/// <summary>
	/// Static, so the value is shared by all instances for the whole session. When true, OnEnable
	/// here and Ekran3.Start write full-unlock values into PlayerPrefs.
	/// </summary>
	public static bool sveotkljucano=false;
	
	int[] GranicaZaJednuZvezdicu=new int[11];
	
	public int[] GranicaZaDveZvezdice=new int[]{500,500,500,500,500,500,500,500,500,500,500};
	
	public int[] GranicaZaTriZvezdice=new int[]{100,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000};
	
	void OnEnable()
	{
		// Writes 11 before the key is read, so every tile counts as unlocked.
		if(sveotkljucano)
			PlayerPrefs.SetInt("OtkljucanoDo",11);
		
		if(PlayerPrefs.HasKey("OtkljucanoDo"))
		{
			OtkljucanoDo=PlayerPrefs.GetInt("OtkljucanoDo");
		}
		else
		{
			// On a first run the key is created as 0, and OtkljucanoDo keeps its current value,
			// which is 0 on the first enable.
			PlayerPrefs.SetInt("OtkljucanoDo",0);
		}
		
		// Clamped because the value indexes Nivoi, and the loops in this class stop at index 11.
		if(OtkljucanoDo>11)
			OtkljucanoDo=11;
		
		// An index above 5 shows the page at x -24 and enlarges the right page dot.
		if(OtkljucanoDo>5)
		{
			Levels.transform.position=new Vector3(-24,Levels.transform.position.y,Levels.transform.position.z);		
			TackicaLevo.localScale=ManjaTackica;
			TackicaDesno.localScale=VecaTackica;
		}
		
		// SrediZvezdice links tile i to the key highscoreNivo i+1. By that mapping, the pulsing
		// tile is level OtkljucanoDo+1, the highest level the tap check lets open.
		Nivoi[OtkljucanoDo].animation.Play("playpulse");
		
	}
	
	/// <summary>
	/// Takes the index as a decimal string such as "7" and redraws everything derived from it: tile
	/// colours, page and pulse. int.Parse throws on non-numeric text. Nothing is written to
	/// PlayerPrefs.
	/// </summary>
	public void CloudRezultat(string pom)
	{
		OtkljucanoDo=int.Parse(pom);
		
		if(OtkljucanoDo>11)
			OtkljucanoDo=11;
		
		// Tiles past the unlocked index are dimmed to 20 percent grey, the others shown in full
		// colour. For example, with index 3, tiles 4 through 11 are dimmed.
		for(int i=0;i<12;i++)
		{
			if(i>OtkljucanoDo)
			{
				SliciceNivoi[i].renderer.material.color=new Color(0.2f,0.2f,0.2f,1);
			}
			else
				SliciceNivoi[i].renderer.material.color=new Color(1,1,1,1);
		}
		
		if(OtkljucanoDo>5)
		{
			Levels.transform.position=new Vector3(-24,Levels.transform.position.y,Levels.transform.position.z);
			TackicaLevo.localScale=ManjaTackica;
			TackicaDesno.localScale=VecaTackica;
		}
		
		// All pulses are stopped first so that only the tile at the new index pulses.
		for(int i=0;i<12;i++)
			Nivoi[i].animation.Stop("playpulse");
		
		Nivoi[OtkljucanoDo].animation.Play("playpulse");
	}
	
	
	/// <summary>
	/// Start runs once, after the first OnEnable, so OtkljucanoDo is already loaded when tiles are
	/// dimmed here. Later activations run only OnEnable, which does not recolour tiles.
	/// </summary>
	void Start () {
		
		KomunikacijaGame=GameObject.Find("Komunikacija");
		
		// GetInt returns 0 when the key is absent. Ekran1 seeds this key on its first Start.
		BrojZivota=PlayerPrefs.GetInt("BrojZivota");
		
		ZivotiSrce.text=BrojZivota.ToString();
		
		if(PlayerPrefs.HasKey("EndlessOtkljucan"))
		{
			EndlessOtkljucan=true;			
		}
		
		for(int i=0;i<12;i++)
		{
			// This loop only dims tiles. Tiles at or below the index keep their current colour.
			if(i>OtkljucanoDo)
			{
				SliciceNivoi[i].renderer.material.color=new Color(0.2f,0.2f,0.2f,1);
			}
		}
		
		ManjaTackica=new Vector3(0.5f,0.5f,1);
		VecaTackica=new Vector3(1,1,1);	
		
		SrediZvezdice();
	}
	
	void OtkljucaoNivoe()
	{
		for(int i=0;i<11;i++)
			SliciceNivoi[i].renderer.material.color=new Color(1,1,1,1);
	}
	
	void SrediZvezdice()
	{
		// For each index below OtkljucanoDo, capped at 11, a stored highscoreNivo1, highscoreNivo2
		// and so on turns on that tile's checkmark.
		for(int i=0;i<OtkljucanoDo && i<11;i++)
		{
			if(PlayerPrefs.HasKey("highscoreNivo"+(i+1).ToString())==true)
			{
				int bodovi=PlayerPrefs.GetInt("highscoreNivo"+(i+1).ToString());
				UkljuciZvezdice(i);
			}
		}		
	}
	
	void UkljuciZvezdice(int Nivo)
	{		
		CheckCmarCi[Nivo].SetActive(true);
	}
	
	public float LevoGranica=0;
	public float DesnoGranica;
	
	public GameObject EkranGledajVideoDaDobijesZivot;
	public GameObject EkranNemaVideoOglasa;
	public GameObject EkranNijeOnline;
	
	bool EndlessOtkljucan=false;
	
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!EkranGledajVideoDaDobijesZivot.activeInHierarchy && !EkranNemaVideoOglasa.activeInHierarchy && !EkranNijeOnline.activeInHierarchy)
			{
				PrviEkran.SetActive(true);
				this.gameObject.SetActive(false);
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// Records the pointer and strip positions at press time. The drag uses them for its
			// offset, and the release uses them for swipe detection and as the default slide
			// target.
			MisPozicija=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			PocetnaLeveli=Levels.transform.position;
			KrajnjaLeveli=Levels.transform.position;
			rez=RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty)
			{
				GameObject btndown=GameObject.Find(rez);
				
				AnimateButton(btndown,1);
			}
			
			if(rez.Contains("Level"))
			{
				VremeKlika=Time.time;
				// Parses the text after the first five characters as the level number, so Level7
				// gives 7.
				string pom=rez.Substring(5);
				brojLevela=int.Parse(pom);		
			}
			
		}
		else if(Input.GetMouseButton(0))
		{
			// While the button is held, the strip follows the pointer's world x offset from the
			// press point, clamped to the bounds. Drags that started on BackDugme or Srce do not
			// move it.
			if(rez!="BackDugme" && rez!="Srce")
				Levels.transform.position=new Vector3(Mathf.Clamp(PocetnaLeveli.x+(Camera.main.ScreenToWorldPoint(Input.mousePosition).x-MisPozicija.x), LevoGranica, DesnoGranica),Levels.transform.position.y,Levels.transform.position.z);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(rez!=string.Empty)
			{
				GameObject btnup=GameObject.Find(rez);
				
				AnimateButton(btnup,2);
				
				string pomstrup=RaycastFunct(Input.mousePosition);
				
				if(rez==pomstrup)
				{
					// A tile opens only if released within 0.2 seconds of the press, so a slow
					// drag across a tile does not open it.
					if(pomstrup.Contains("Level") && Time.time<VremeKlika+0.2f)
					{	
										
						// Opens levels up to OtkljucanoDo+1. With OtkljucanoDo 3, levels 1 to 4
						// open and level 5 plays sound 2. Level 12 also opens once the
						// EndlessOtkljucan key exists.
						if(brojLevela<OtkljucanoDo+2)
						{
							// The choice is stored under nivo and saved at once, before TreciEkran
							// is activated.
							PlayerPrefs.SetInt("nivo",brojLevela);
							
							PlayerPrefs.Save();							
						
							TreciEkran.SetActive(true);
							
							ZvukGame.SendMessage("PustiZvuk",1);
						
							this.gameObject.SetActive(false);
						}
						else if(brojLevela==12 && EndlessOtkljucan==true)
						{
							PlayerPrefs.SetInt("nivo",brojLevela);
							
							PlayerPrefs.Save();							
						
							TreciEkran.SetActive(true);
							
							ZvukGame.SendMessage("PustiZvuk",1);
						
							this.gameObject.SetActive(false);
						}
						else
						{
							ZvukGame.SendMessage("PustiZvuk",2);
						}
						
					}					
					
					if(pomstrup=="BackDugme")
					{
						PrviEkran.SetActive(true);
						this.gameObject.SetActive(false);
					}
				
					if(pomstrup=="StrelicaLevo")
					{
						TackicaLevo.localScale=VecaTackica;
						TackicaDesno.localScale=ManjaTackica;
						
						KrajnjaLeveli=new Vector3(0,-0.73f,0);
						PomeriAuto=true;
					}
					
					if(pomstrup=="StrelicaDesno")
					{
						TackicaLevo.localScale=ManjaTackica;
						TackicaDesno.localScale=VecaTackica;
						
						KrajnjaLeveli=new Vector3(-24,-0.73f,0);
						PomeriAuto=true;
					}
					
					if(pomstrup=="Srce")
					{
						KomunikacijaGame.SendMessage("ProveriOnline");
						
						EkranGledajVideoDaDobijesZivot.SetActive(true);
					}
					
					if(pomstrup=="OKEkranGledajVideoDaDobijesZivot")
					{
						KomunikacijaGame.SendMessage("GetMore",1);
						EkranGledajVideoDaDobijesZivot.SetActive(false);
					}
					
					if(pomstrup=="SlicicaSrculencaDugme")
					{
						KomunikacijaGame.SendMessage("GetMore",1);
						EkranGledajVideoDaDobijesZivot.SetActive(false);
					}
					
					if(pomstrup=="UgasiDijalogEkranGledajVideoDaDobijesZivot")
					{
						EkranGledajVideoDaDobijesZivot.SetActive(false);
					}
					
					
					if(pomstrup=="OKEkranNemaVideoOglasa")
					{
						EkranNemaVideoOglasa.SetActive(false);
					}
					
					if(pomstrup=="UgasiDijalogEkranNemaVideoOglasa")
					{
						EkranNemaVideoOglasa.SetActive(false);
					}
					
					if(pomstrup=="OKEkranNijeOnline")
					{
						EkranNijeOnline.SetActive(false);
					}
					
					if(pomstrup=="UgasiDijalogEkranNijeOnline")
					{
						EkranNijeOnline.SetActive(false);
					}
				}		
			}						
			
			// Runs on every release, even after a button was handled. With MinRazlika 5, a world x
			// change of +6 slides to x 0 and a change of -6 slides to x -24. Otherwise the target
			// stays at the press position, or at whatever an arrow button just set, and the strip
			// slides there.
			MisPozicijaKraj=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float razlika=MisPozicijaKraj.x-MisPozicija.x;
			
			if(razlika>MinRazlika)
			{
				TackicaLevo.localScale=VecaTackica;
				TackicaDesno.localScale=ManjaTackica;
				
				KrajnjaLeveli=new Vector3(0,-0.73f,0);
				PomeriAuto=true;
			}
			else if(razlika<-MinRazlika)
			{
				TackicaLevo.localScale=ManjaTackica;
				TackicaDesno.localScale=VecaTackica;
				
				KrajnjaLeveli=new Vector3(-24,-0.73f,0);
				PomeriAuto=true;
			}
			else
			{
				PomeriAuto=true;
			}
			
			// Cleared so the next held or released frame does not reuse this press.
			rez=string.Empty;
			
		}		

		if(PomeriAuto==true)
		{
			// Moves at most BrzinaSlide times deltaTime per frame. The slide stops once x equals
			// the target exactly, which MoveTowards reaches on its final step.
			Levels.transform.position=Vector3.MoveTowards(Levels.transform.position,KrajnjaLeveli,Time.deltaTime*BrzinaSlide);
			
			if(Levels.transform.position.x==KrajnjaLeveli.x)
			{
				PomeriAuto=false;
			}
		}
		
	}
	
	string rez;
	
	int brojLevela;
	
	float VremeKlika;
	
	float PozicijaKlik;
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		// Level tiles get no press sound or scale animation here.
		if(!btn.name.Contains("Level"))
		{
			if(Onoff==1)
			{
				ZvukGame.SendMessage("PustiZvuk",1);
				
				btn.animation["DugmeScaleUp"].speed=1;
				
				btn.animation.Play("DugmeScaleUp");
			}
			else
			{
				btn.animation["DugmeScaleUp"].speed=-1;
				
				btn.animation["DugmeScaleUp"].normalizedTime=1;
				
				btn.animation.Play("DugmeScaleUp");
			}
		}
		
	}

	string RaycastFunct(Vector3 tach)
	{
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		RaycastHit hit;
		// Hits are limited to 30 units here, against 70 in Ekran1.
		if (Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name;
		} 
		return string.Empty;
	}
	
	public float MinRazlika=5.0f;
	
	bool pomeriLevo;
	bool pomeriDesno;
	
	Vector3 MisPozicija;
	Vector3 MisPozicijaKraj;
	
	Vector3 PocetnaLeveli;
	Vector3 KrajnjaLeveli;
	
	bool PomeriAuto=false;
	
	int BrojZivota;
	public TextMesh ZivotiSrce;
}
