// Stand-in for the AdColony ad network plugin: no ad is available until a test adds one with DodajOglas; showing it reports the video through the registered callbacks.
using System.Collections.Generic;

public class AdColony {

	public delegate void VideoFinishedDelegate();
	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static VideoFinishedDelegate OnVideoFinished;
	public static V4VCResultDelegate OnV4VCResult;

	/// <summary>
	/// One entry per available ad, by zone id; showing an ad removes its entry.
	/// </summary>
	static List<string> oglasi = new List<string>();

	/// <summary>
	/// For tests: when true, a shown video is skipped and reports OnV4VCResult(false, ...).
	/// </summary>
	public static bool PreskociVideo;

	/// <summary>
	/// For tests: makes one ad available in the zone.
	/// </summary>
	public static void DodajOglas(string zona){
		oglasi.Add(zona);
	}

	/// <summary>
	/// For tests: no ads, no skipping, no callbacks.
	/// </summary>
	public static void Ponisti(){
		oglasi.Clear();
		PreskociVideo = false;
		OnVideoFinished = null;
		OnV4VCResult = null;
	}

	public static void Configure(string appVersion, string appId, params string[] zone){
	}

	public static bool IsV4VCAvailable(string zona){
		return oglasi.Contains(zona);
	}

	/// <summary>
	/// The confirmation popup is taken as accepted.
	/// </summary>
	public static void OfferV4VC(bool postPopup, string zona){
		ShowV4VC(postPopup, zona);
	}

	public static void ShowV4VC(bool postPopup, string zona){
		if(!oglasi.Remove(zona))
			return;
		if(PreskociVideo){
			if(OnV4VCResult != null)
				OnV4VCResult(false, string.Empty, 0);
			return;
		}
		if(OnVideoFinished != null)
			OnVideoFinished();
		if(OnV4VCResult != null)
			OnV4VCResult(true, "nagrada", 1);
	}
}
