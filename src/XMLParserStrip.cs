/*
 * Localizes a short strip of TextMesh labels from the language XML file, taking the saved choice
 * first, then the system-detected language, then engleski. Labels are paired by position with
 * brojkeZaTekstove. The sign-in, sign-out and level strings at nodes 44, 45, 46, 0 and 47 are then
 * written to PlayerPrefs. For arapski, every label and every stored string is reversed character
 * by character, with no skipped index.
 */
using UnityEngine;
using System.Xml;

public class XMLParserStrip : MonoBehaviour {

	public TextMesh[] Tekstovi;
	
	TextAsset aset;

	int[] brojkeZaTekstove=new int[]{61,62,63,64,65,66,67,68,69,70,71,72,86};
	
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
		// With no resolver, the parser does not load external DTDs or entities.
		xmldoc.XmlResolver=null;
		xmldoc.LoadXml(aset.ToString());
		// Assumes the file begins with its root element, which holds the indexed children.
		XmlNode xmlHolder=xmldoc.FirstChild;
		
		for(int i=0;i<brojkeZaTekstove.Length;i++){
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
		// Node 0 also serves as the Facebook sign-in text; it is the same node the other parsers'
		// tables use for their first label.
		string naj4=xmlHolder.ChildNodes[0].InnerText;
		string naj5=xmlHolder.ChildNodes[47].InnerText;
		string najj1=string.Empty;
		string najj2=string.Empty;
		string najj3=string.Empty;
		string najj4=string.Empty;
		string najj5=string.Empty;
		// Reverses back to front, so a 3-character string abc becomes cba, and empty text stays
		// empty.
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

		for(int i=0;i<Tekstovi.Length;i++){
			string tekst=Tekstovi[i].text;
		Tekstovi[i].text=string.Empty;
				for(int j=0;j<tekst.Length;j++){
				Tekstovi[i].text+=tekst[tekst.Length-j-1];
				}
		}
	}
}
