// Stand-in for the Applifier Impact (Everyplay) video ad plugin: no ad is available until a test adds one with DodajOglas; showing it reports the video through the registered delegates.

public class ApplifierImpactMobile {

	public delegate void ImpactDelegate();
	public delegate void VideoCompletedDelegate(string rewardItemKey, bool skipped);

	static ImpactDelegate kampanjeSpremne;
	static ImpactDelegate kampanjeNisuStigle;
	static ImpactDelegate otvoren;
	static ImpactDelegate zatvoren;
	static ImpactDelegate videoPoceo;
	static VideoCompletedDelegate videoZavrsen;

	static int brojOglasa;
	static string kljucNagrade = string.Empty;

	/// <summary>
	/// For tests: when true, a shown video is skipped: the video-completed call says so (skipped true).
	/// </summary>
	public static bool PreskociVideo;

	/// <summary>
	/// For tests: makes one more ad available and reports the campaigns as ready.
	/// </summary>
	public static void DodajOglas(){
		brojOglasa++;
		if(kampanjeSpremne != null)
			kampanjeSpremne();
	}

	/// <summary>
	/// For tests: no ads, no skipping, no key, no delegates.
	/// </summary>
	public static void Ponisti(){
		brojOglasa = 0;
		PreskociVideo = false;
		kljucNagrade = string.Empty;
		kampanjeSpremne = null;
		kampanjeNisuStigle = null;
		otvoren = null;
		zatvoren = null;
		videoPoceo = null;
		videoZavrsen = null;
	}

	public static void setCampaignsAvailableDelegate(ImpactDelegate d){
		kampanjeSpremne = d;
	}

	public static void setCampaignsFetchFailedDelegate(ImpactDelegate d){
		kampanjeNisuStigle = d;
	}

	public static void setOpenDelegate(ImpactDelegate d){
		otvoren = d;
	}

	public static void setCloseDelegate(ImpactDelegate d){
		zatvoren = d;
	}

	public static void setVideoStartedDelegate(ImpactDelegate d){
		videoPoceo = d;
	}

	public static void setVideoCompletedDelegate(VideoCompletedDelegate d){
		videoZavrsen = d;
	}

	public static bool canShowCampaigns(){
		return brojOglasa > 0;
	}

	public static bool canShowImpact(){
		return brojOglasa > 0;
	}

	public static void setRewardItemKey(string kljuc){
		kljucNagrade = kljuc;
	}

	public static void showImpact(){
		if(brojOglasa <= 0)
			return;
		brojOglasa--;
		if(otvoren != null)
			otvoren();
		if(videoPoceo != null)
			videoPoceo();
		if(videoZavrsen != null)
			videoZavrsen(kljucNagrade, PreskociVideo);
		if(zatvoren != null)
			zatvoren();
	}
}
