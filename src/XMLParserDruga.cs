/*
 * Uses the same loading scheme as XMLParser, with its own table of node positions and no
 * PlayerPrefs output. Each label i gets child node brojkeZaTekstove2[i]; for arapski only labels
 * 30 through 39 are reversed character by character, and the rest keep the file's order.
 */
using UnityEngine;
using System.Xml;

public class XMLParserDruga : MonoBehaviour {

	public TextMesh[] Tekstovi;
	
	TextAsset aset;
	
	int[] brojkeZaTekstove2=new int[]{0,44,17,18,19,77,38,27,28,30,29,31,32,33,34,35,32,30,31,36,37,48,38,39,40,46,41,38,39,78,31,42,88,79,80,81,82,83,38,43,84,84,87,89,90,91,72};
	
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
		xmldoc.XmlResolver=null;
		xmldoc.LoadXml(aset.ToString());
		XmlNode xmlHolder=xmldoc.FirstChild;
		
		for(int i=0;i<brojkeZaTekstove2.Length;i++){
			Tekstovi[i].text=xmlHolder.ChildNodes[brojkeZaTekstove2[i]].InnerText;
		}
		
		if(jez=="arapski"){
			SrediArapski();
		}
	}
	
	public void SrediArapski(){
		
		// Requires at least 40 labels, since indices 30 to 39 are addressed directly.
		for(int i=30;i<40;i++){
			string tekst=Tekstovi[i].text;
			Tekstovi[i].text=string.Empty;
			for(int j=0;j<tekst.Length;j++){
				Tekstovi[i].text+=tekst[tekst.Length-j-1];
			}
		}
	}
}
