/*
 * Fills TextMesh labels from a per-language XML file under Resources/Lokalizacija and stores five
 * related strings in PlayerPrefs. The language is the saved choice, else the system-detected one,
 * else engleski. Label i receives the text of child node brojkeZaTekstove[i] of the document's
 * first node, so the two arrays are paired by position. For arapski, text is reversed character by
 * character, except label 17, which is neither filled nor reversed.
 */
using UnityEngine;
using System.Xml;

public class XMLParser : MonoBehaviour {

	public TextMesh[] Tekstovi;
	
	TextAsset aset;

	int[] brojkeZaTekstove=new int[]{0,44,1,26,2,4,3,4,5,46,1,9,10,7,8,6,73,74,0,12,11,54,55,75,13,14,76,44,15,16,57,58,59,54,55,56,0,44,17,18,19,21,57,52,53,49,50,51,48,22,23,25,24,44,57,57,85};
	
	// Use this for initialization
	void Start () {
		Lokalizuj();
	}

	void Lokalizuj(){

		string jez="engleski";

		if(PlayerPrefs.HasKey("SetovanJezik"))
			jez=PlayerPrefs.GetString("SetovanJezik");
		else if(PlayerPrefs.HasKey("JezikIzSistemaJe"))
			jez=PlayerPrefs.GetString("JezikIzSistemaJe");
		
		aset=(TextAsset)Resources.Load("Lokalizacija/"+jez);
		XmlDocument xmldoc=new XmlDocument();
		// A null resolver stops the parser from fetching external DTDs or entities.
		xmldoc.XmlResolver=null;
		xmldoc.LoadXml(aset.ToString());
		// FirstChild must be the root element; a leading XML declaration would be returned here
		// instead.
		XmlNode xmlHolder=xmldoc.FirstChild;
		
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			if(i==17&&jez=="arapski")
				continue;
			// Tekstovi needs at least as many entries as the index table.
			Tekstovi[i].text=xmlHolder.ChildNodes[brojkeZaTekstove[i]].InnerText;
		}
		
		if(jez=="arapski"){
			SrediArapski();
			GoogleTekstoviArab(xmlHolder);
		}else{
			GoogleTekstovi(xmlHolder);
		}
	}

	public void GoogleTekstoviArab(XmlNode xmlHolder){
		string naj1=xmlHolder.ChildNodes[44].InnerText;
		string naj2=xmlHolder.ChildNodes[45].InnerText;
		string naj3=xmlHolder.ChildNodes[46].InnerText;
		string naj4=xmlHolder.ChildNodes[0].InnerText;
		string naj5=xmlHolder.ChildNodes[47].InnerText;
		string najj1=string.Empty;
		string najj2=string.Empty;
		string najj3=string.Empty;
		string najj4=string.Empty;
		string najj5=string.Empty;
		// Builds each string back to front, so abc becomes cba.
		for(int i=0;i<naj1.Length;i++){
			najj1+=naj1[naj1.Length-i-1];
		}
		for(int i=0;i<naj2.Length;i++){
			najj2+=naj2[naj2.Length-i-1];
		}
		for(int i=0;i<naj3.Length;i++){
			najj3+=naj3[naj3.Length-i-1];
		}
		for(int i=0;i<naj4.Length;i++){
			najj4+=naj4[naj4.Length-i-1];
		}
		for(int i=0;i<naj5.Length;i++){
			najj5+=naj5[naj5.Length-i-1];
		}

		PlayerPrefs.SetString("GoogleTekstSignIn",najj1);
		PlayerPrefs.SetString("GoogleTekstSignOut",najj2);
		PlayerPrefs.SetString("LevelTekst",najj3);
		PlayerPrefs.SetString("FacebookTekstSignIn",najj4);
		PlayerPrefs.SetString("FacebookTekstSignOut",najj5);
	}
	public void GoogleTekstovi(XmlNode xmlHolder){
		string naj1=xmlHolder.ChildNodes[44].InnerText;
		string naj2=xmlHolder.ChildNodes[45].InnerText;
		string naj3=xmlHolder.ChildNodes[46].InnerText;
		string naj4=xmlHolder.ChildNodes[0].InnerText;
		string naj5=xmlHolder.ChildNodes[47].InnerText;

		PlayerPrefs.SetString("GoogleTekstSignIn",naj1);
		PlayerPrefs.SetString("GoogleTekstSignOut",naj2);
		PlayerPrefs.SetString("LevelTekst",naj3);
		PlayerPrefs.SetString("FacebookTekstSignIn",naj4);
		PlayerPrefs.SetString("FacebookTekstSignOut",naj5);
	}

	public void SrediArapski(){

		// Loops over all labels rather than the table length, so any extra labels are reversed
		// too.
		for(int i=0;i<Tekstovi.Length;i++){
			string tekst=Tekstovi[i].text;
			if(i!=17){
				Tekstovi[i].text=string.Empty;
				for(int j=0;j<tekst.Length;j++){
					Tekstovi[i].text+=tekst[tekst.Length-j-1];
				}}
		}
	}
}
