/*
 * At scene start, swaps the shader of every listed material when the GPU name matches one exact
 * string, then picks the texture of one atlas material by date and scene, using the ZimaJeHoHoHo
 * preference key as a flag for that choice.
 */
using UnityEngine;
using System;

public class SkriptaZaSredjivanjeMaterijala : MonoBehaviour {



	public Material[] materijali;

	public Shader ZaAdreno200;


	public Material matZaAtlas2;

	// Use this for initialization
	void Start () {

		if(SystemInfo.graphicsDeviceName=="Adreno (TM) 200"){
			for(int i=0;i<materijali.Length;i++){
				materijali[i].shader=ZaAdreno200;
			}
		}
	
			if(DateTime.Now.Month==12&&DateTime.Now.Day>20){
					matZaAtlas2.mainTexture=Resources.Load("atlas-button-2z")as Texture;
					PlayerPrefs.SetInt("ZimaJeHoHoHo",1);
				
				}else if(DateTime.Now.Month==1&&DateTime.Now.Day<5){
					matZaAtlas2.mainTexture=Resources.Load("atlas-button-2z")as Texture;
					PlayerPrefs.SetInt("ZimaJeHoHoHo",1);
		 		}else{
				PlayerPrefs.DeleteKey("ZimaJeHoHoHo");
			}
				// Outside the date window the key was just deleted, so in PrvaScena the plain
				// atlas texture is loaded and the key is set again.
				if(Application.loadedLevelName=="PrvaScena"&&!PlayerPrefs.HasKey("ZimaJeHoHoHo")){

				matZaAtlas2.mainTexture=Resources.Load("atlas-button-2")as Texture;
					PlayerPrefs.SetInt("ZimaJeHoHoHo",1);
				
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
