/*
 * Creates a row of weapon crates across the play field and drops one near the player at timed
 * intervals. Start places one crate every 3 units between the field limits. Each crate's prefab is
 * picked by weighted chance from the level's row in Verovatnoce, and its falling child is hidden.
 * LateUpdate keeps exactly one PadajSiloINepravdo coroutine running while both flags allow it.
 * After the level's delay, that coroutine picks a slot within 10 of the player that was not among
 * the last 7 picks and plays the child's "Pad" animation. A landed child within 3 units of the
 * player is hidden, and its prefab index is sent as "PovecajAmmo".
 */
using UnityEngine;
using System.Collections;	

public class SkriptaZaOruzja : MonoBehaviour 
{

	private bool telefon;
	
	public GameObject[] PrefabKutije;
	public GameObject[] KutijeZaOruzja;
	public GameObject TatkoZaKutije;
	public GameObject TatkoNaSvi;
	public int GranicaIgralistaLevo;
	public int GranicaIgralistaDesno;
	
	
	private int indekszakutije;
	private Vector3 pozicija= new Vector3(0,0,-48);
	private int nivo;
	private int RandomVrednost;
	private int pomocnizbir;
	private int pomocniindeks;
	private int brojkutija;
	private ArrayList ListaPozicija;
	private ArrayList ListaPozicijaSkoroPalih;
	/// <summary>
	/// Has one row per level and one column per crate prefab. InstancirajKutiju reads each row as
	/// percent weights against Random.Range(0,100), and column 0 stays 0 so prefab 0 is never
	/// picked.
	/// </summary>
	private int[,] Verovatnoce=new int[,] { {0,55,10,25,10,0,0,0,0,0,0},
				{0,15,20,40,20,5,0,0,0,0,0},
				{0,10,12,23,40,10,5,0,0,0,0},
				{0,5,30,12,18,25,10,0,0,0,0},
				{0,5,18,20,15,12,20,10,0,0,0},
				{0,8,15,23,16,13,15,0,2,8,0},
				{0,12,12,16,11,20,15,6,0,8,0},
				{0,16,16,16,12,4,15,7,0,10,4},
				{0,8,12,14,18,10,12,8,0,12,6},
				{0,11,14,10,12,7,12,6,5,15,8},
				{0,0,7,8,16,10,18,8,8,20,5},
				{0,12,12,22,12,10,10,4,2,15,3}};
	/// <summary>
	/// Holds the seconds between drops for each of the 12 levels, indexed like the rows of
	/// Verovatnoce.
	/// </summary>
	private float[] vremeizmedjudvekutije={5,5,7,5,5,4.5f,8,5,4,5,6,6};
	/// <summary>
	/// Sets how many recent picks are excluded from the next drop. The list works first in, first
	/// out.
	/// </summary>
	private int duzinaListeSkoroPalihKutija=7;
	private ArrayList ListaMogucihPozZaRandom;
	private ArrayList ListaAktivnih;
	private int[] IndeksiOruzjaUKutijama;
	private bool kontrolerzapadanje;
	private bool kontrolerzapadanje2;
	private int tempIndeksAktivneKutije=0;
	private float PozicijaKutijeX=-300f;
	public GameObject Igrac;
	private float PozicijaIgracaUDatomTrenutku;
	private int tempindZaRandom;
	private int tempind;
	private bool kontrola=true;
	private int pomindeks=0;
	private Vector3 pomocnaPozicija;
	private int indeksZaZamenu;
	
	void Start()
	{
        telefon = ZaOruzjePucanjeMonstere.telefon;

		// Levels above 12 wrap around, so 13 becomes 1 and 24 becomes 12; exactly 12 stays 12 here
		// and is reduced by the decrement below.
		nivo=PlayerPrefs.GetInt("nivo");
		if(nivo>12) nivo=(nivo-1)%12+1;
		int[] tempvernizaleveleste=new int[13];
		
		// On the first run, columns 1 to 10 of each row are saved as "OruzjaVer0" to
		// "OruzjaVer11". On later runs they are read back, so edited saved odds replace the
		// built-in table.
		if(!PlayerPrefs.HasKey("TestPodesavanjeOruzja")){ 
   		 	PlayerPrefs.SetInt("TestPodesavanjeOruzja", 1);
    	
    		for(int i=0;i<12;i++)
    		{
    			
    			for(int j=1;j<11;j++)
    			{
    				tempvernizaleveleste[j]=Verovatnoce[i,j];
    			}
    			PlayerPrefsX.SetIntArray("OruzjaVer"+i.ToString(),tempvernizaleveleste);
    		}
		}
		else
		{
			for(int i=0;i<12;i++)
    		{
    			tempvernizaleveleste=PlayerPrefsX.GetIntArray("OruzjaVer"+i.ToString());
    			for(int j=1;j<11;j++)
    			{
    				Verovatnoce[i,j]=tempvernizaleveleste[j];
    			}
    		}
		}
		
		
		float vremeOlaksica=0.25f;
		int promenaVerovatnocaSaOlaksicama=3;
		// From here nivo is the row used for spawning odds and drop timing, one below the level's
		// number that keys the easing count.
		nivo-=1;
		int nivoZaOlaksice=nivo+1;
		
		int duzinaStektraOlaksica=PlayerPrefs.GetInt("Olaksaj"+(nivoZaOlaksice).ToString(),0);
		
		// With n easing steps, each of columns 1, 3 and 5 that is above 7 gives 3n to the column
		// after it, and the delay drops by 0.25n s. For example, with n=2 on level 1: column 1
		// goes from 55 to 49, column 2 from 10 to 16, column 3 from 25 to 19, and column 4 from 10
		// to 16. Column 5 is 0 and stays 0, and the delay goes from 5 to 4.5 s.
		if(duzinaStektraOlaksica>0)
		{
			if(Verovatnoce[nivo,1]>7) {Verovatnoce[nivo,1]-=(duzinaStektraOlaksica*promenaVerovatnocaSaOlaksicama);Verovatnoce[nivo,2]+=(duzinaStektraOlaksica*promenaVerovatnocaSaOlaksicama);}
			if(Verovatnoce[nivo,3]>7) {Verovatnoce[nivo,3]-=(duzinaStektraOlaksica*promenaVerovatnocaSaOlaksicama);Verovatnoce[nivo,4]+=(duzinaStektraOlaksica*promenaVerovatnocaSaOlaksicama);}
			if(Verovatnoce[nivo,5]>7) {Verovatnoce[nivo,5]-=(duzinaStektraOlaksica*promenaVerovatnocaSaOlaksicama);Verovatnoce[nivo,6]+=(duzinaStektraOlaksica*promenaVerovatnocaSaOlaksicama);}
			vremeizmedjudvekutije[nivo]-=(duzinaStektraOlaksica*vremeOlaksica);
		}
		
		// The left limit is shifted 3 units inward before slots are laid out. For example, limits
		// 0 and 30 give slots at x = 3, 6, ..., 27.
		GranicaIgralistaLevo+=3;
		int  i1=GranicaIgralistaLevo;
		ListaPozicija=new ArrayList();
		
		ListaPozicijaSkoroPalih = new ArrayList(duzinaListeSkoroPalihKutija);
		ListaMogucihPozZaRandom=new ArrayList();
		ListaAktivnih=new ArrayList();

			brojkutija=((GranicaIgralistaDesno-GranicaIgralistaLevo)/3)+1;
			indekszakutije=0;
			KutijeZaOruzja=new GameObject[brojkutija];
			IndeksiOruzjaUKutijama=new int[brojkutija];
			while(i1<GranicaIgralistaDesno)
			{
				// ListaPozicija only counts the slots. Its Count sets the last index the player
				// search may step to.
				ListaPozicija.Add(indekszakutije);
			
				InstancirajKutiju(nivo, i1);
				 i1+=3;
				indekszakutije++; 
			}
		
		
		
		indekszakutije=0;
		pomocniindeks=0;
		RandomVrednost=0;
		kontrolerzapadanje=true;
		kontrolerzapadanje2=true;
		
	}
	
	void InstancirajKutiju(int level, int pozicijaX)
	{
		pomocnizbir=0;
		pomocniindeks=0;
		// Walks the cumulative weights until they pass the roll, then steps back one column. For
		// example, with row 0 and a roll of 60, the sums are 0, 55 and 65, which stops after
		// column 2, so prefab 2 owns rolls 55 to 64. The weights come from the nivo field, not
		// from the level argument.
		RandomVrednost=Random.Range(0,100);
		while(pomocnizbir<=RandomVrednost)
		{
			pomocnizbir=pomocnizbir+Verovatnoce[nivo,pomocniindeks];
			pomocniindeks= pomocniindeks+1; 
		}
		pomocniindeks--;
		pozicija.x=pozicijaX;
		// The crate is placed at the slot's x with y 0 and z -48. The prefab index is kept so a
		// pickup knows which weapon it gives.
		KutijeZaOruzja[indekszakutije] = Instantiate(PrefabKutije[pomocniindeks], pozicija, Quaternion.identity) as GameObject;
		KutijeZaOruzja[indekszakutije].transform.parent=TatkoZaKutije.transform;
		KutijeZaOruzja[indekszakutije].transform.GetChild(0).gameObject.SetActive(false);
		IndeksiOruzjaUKutijama[indekszakutije]=pomocniindeks;
		
	}
	
	void LateUpdate () 
	{
			// kontrolerzapadanje is cleared before the coroutine starts and set again at its end,
			// so only one drop cycle waits at a time. While kontrolerzapadanje2 is false, no new
			// cycle starts.
			if(kontrolerzapadanje && kontrolerzapadanje2)
			{
				kontrolerzapadanje=false;
				StartCoroutine(PadajSiloINepravdo());
			}
			
			for(int i=0;i<ListaAktivnih.Count;i++)
			{
				
					tempIndeksAktivneKutije=(int)ListaAktivnih[i];
					// A pickup needs the falling child within 3 units of the player on x and below
					// y = 1. The loop then stops for this frame.
					if(Mathf.Abs(Igrac.transform.position.x-KutijeZaOruzja[tempIndeksAktivneKutije].transform.GetChild(0).transform.position.x)<3)
						if(KutijeZaOruzja[tempIndeksAktivneKutije].transform.GetChild(0).transform.position.y<1){
							
							KutijeZaOruzja[tempIndeksAktivneKutije].transform.GetChild(0).gameObject.SetActive(false);
						TatkoNaSvi.SendMessage("PovecajAmmo",IndeksiOruzjaUKutijama[tempIndeksAktivneKutije]);
						ListaAktivnih.RemoveAt(i);
						
							break;
						}
						
					
			// Entries whose child has been switched off elsewhere are removed from the active
			// list.
			if(!KutijeZaOruzja[tempIndeksAktivneKutije].transform.GetChild(0).gameObject.activeSelf)
			{
				
			 	ListaAktivnih.RemoveAt(i);
			}
		
	
		}	
		
	}
	
	private IEnumerator PadajSiloINepravdo(){
		yield return new WaitForSeconds(vremeizmedjudvekutije[nivo]);
			
			PozicijaKutijeX=-300f;
					pomindeks=0;
			           ListaMogucihPozZaRandom.Clear();
			        PozicijaIgracaUDatomTrenutku=Igrac.transform.position.x;
			
				
				        // A player at or beyond the right edge counts as slot 62, and one at the
				        // left edge counts as slot 0.
				        if(PozicijaIgracaUDatomTrenutku>GranicaIgralistaDesno-1)
				        {
							pomindeks=62;
						}
						else if(PozicijaIgracaUDatomTrenutku<GranicaIgralistaLevo+1)
						{
							pomindeks=0;
						}
						else
						{
						 	// Walks slots left to right until one is at or past the player, or the
						 	// last filled one.
						 	while(PozicijaKutijeX<PozicijaIgracaUDatomTrenutku && pomindeks<ListaPozicija.Count-1)
				                    {
				                            pomindeks++;
				                            PozicijaKutijeX=KutijeZaOruzja[pomindeks].transform.position.x;
				                    }
				                    
				       }
					kontrola=true;
			
						// The candidate window runs from slot pomindeks-10 to pomindeks+9 and is
						// cut at 0 and 62. For example, 30 gives 20–39, 58 gives 48–62, and 4
						// gives 0–13. Any slot in the recent list is left out.
						if(pomindeks<53 && pomindeks>9)
			                    {
			                            for(int i=pomindeks-10; i<pomindeks+10; i++)
			                            {
											kontrola=true;
			                            	for(int j=0;j<ListaPozicijaSkoroPalih.Count;j++)
			                                {
			                                        if(i==(int)ListaPozicijaSkoroPalih[j])
			                                        {
			                                                kontrola=false;
	
			                                        }
			                                }
											if(kontrola)
			                                ListaMogucihPozZaRandom.Add(i);
			                        }
			               	}
			                else if(pomindeks>52)
			                {
			                        for(int i=pomindeks-10; i<63; i++)
			                        {
										kontrola=true;
			                        	for(int j=0;j<ListaPozicijaSkoroPalih.Count;j++)
			                            {
			                                    if(i==(int)ListaPozicijaSkoroPalih[j])
			                                    {
			                                            kontrola=false;
	
			                                    }
			                            }
										if(kontrola)
			                                ListaMogucihPozZaRandom.Add(i);
			                        }
			               }
			               else if(pomindeks<10)
			               {
			                        for(int i=0; i<pomindeks+10; i++)
			                        {
										kontrola=true;
										
			                        	for(int j=0;j<ListaPozicijaSkoroPalih.Count;j++)
			                            {
			                                    if(i==(int)ListaPozicijaSkoroPalih[j])
			                                    {
			                                            kontrola=false;
	
			                                    }
			                            }
										if(kontrola)
			                                ListaMogucihPozZaRandom.Add(i);
			                        }
			               } 
			
			        
			        
			               
			                // Picks one remaining candidate uniformly. It is then pushed onto the
			                // recent list, and the oldest entry is dropped once 7 are stored.
			                tempindZaRandom=Random.Range(0,ListaMogucihPozZaRandom.Count);
			 
			                tempind=(int)ListaMogucihPozZaRandom[tempindZaRandom];
			                
			                if(ListaPozicijaSkoroPalih.Count>duzinaListeSkoroPalihKutija-1)
			                		ListaPozicijaSkoroPalih.RemoveAt(0);
			                
			                ListaPozicijaSkoroPalih.Add(tempind);
			        
			                
			                // A child that is still active from an earlier drop is not moved. Its
			                // fall animation just restarts where it is.
			                if(!KutijeZaOruzja[tempind].transform.GetChild(0).gameObject.activeSelf)
			                {
			                        // Puts the child over its own slot, at the spawn height, before
			                        // the fall animation.
			                        pozicija.x=KutijeZaOruzja[tempind].transform.position.x;
			                        KutijeZaOruzja[tempind].transform.GetChild(0).position=pozicija;
			                        KutijeZaOruzja[tempind].transform.GetChild(0).gameObject.SetActive(true);
			                }
			                
			                KutijeZaOruzja[tempind].transform.GetChild(0).animation.Play("Pad");
			                
			                ListaAktivnih.Add(tempind);
			                // Setting this flag lets the next LateUpdate start another
			                // wait-and-drop cycle, so drops repeat for as long as the level runs.
			                kontrolerzapadanje=true;
			        
	}
	
	public void PrekiniPadanje()
	{
		// Only stops new cycles from starting. A coroutine that is already waiting still drops its
		// crate.
		kontrolerzapadanje2=false;
	}
	
	public void NastaviPadanje()
	{
			kontrolerzapadanje2=true;
	}
}
