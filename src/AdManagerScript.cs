using UnityEngine;

using UnionAssets.FLE;

public class AdManagerScript : MonoBehaviour
{
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	private const string MY_BANNERS_AD_UNIT_ID = "YOUR_ADMOB_BANNER_UNIT_ID";

	public static AdManagerScript instance;
	private bool invalidInstance = false;

	//Adcolony
	private bool firstInit = false;
	string zoneString = "YOUR_ADCOLONY_ZONE_ID";
	private bool muteSoundForVideo = false;

	//Applovin
	private bool applovinRewardApproved = false;
	
	private GoogleMobileAdBanner banner;
	private bool IsInterstisialsAdReady = false;
	
	void Awake()
	{
		if (instance == null){
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
		else if (instance != this){
			Destroy (gameObject);
			invalidInstance = true;
		}
	}
	
	void OnEnable()
	{
		if (!invalidInstance) {
			firstInit = true;
		}
	}
	
	void Start()
	{
		if (firstInit) {
			#if UNITY_ANDROID
			SA_Singleton<AndroidAdMobController>.instance.Init (MY_BANNERS_AD_UNIT_ID);
			
			SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID (MY_INTERSTISIALS_AD_UNIT_ID);
			
			SA_Singleton<AndroidAdMobController>.instance.addEventListener ("on_interstitial_ad_loaded", OnInterstisialsLoaded);
			SA_Singleton<AndroidAdMobController>.instance.addEventListener ("on_interstitial_ad_opened", OnInterstisialsOpen);
			SA_Singleton<AndroidAdMobController>.instance.addEventListener ("on_interstitial_ad_closed", OnInterstisialsClosed);
			
			LoadInterstitialAd ();
			
			SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("game");
			SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("puzzle");
			SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("logic");
			SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("education");

			InitAdColony();
			muteSoundForVideo = false;

			AppLovin.InitializeSdk();
			AppLovin.LoadRewardedInterstitial();
			AppLovin.SetUnityAdListener("AdManager");
			applovinRewardApproved = false;
			#endif
		}
	}

	#region AdColony
	public void InitAdColony()
	{
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure( "version:1.5,store:google", "YOUR_ADCOLONY_APP_ID", new string[]{"YOUR_ADCOLONY_ZONE_ID"});
	}
	
	void OnVideoFinished(bool ad_was_shown)
	{
		// restore sound if we muted it
		if (muteSoundForVideo) {
			UIManagerScript.instance.ToggleSound();
			muteSoundForVideo = false;
		}
	}
	
	public void PlayV4VCAd()
	{
		if (AdColony.IsV4VCAvailable( zoneString ) )
		{
			AdColony.ShowV4VC( false, zoneString );
			if (PersistanceManager.instance.IsSoundOn()) {
				muteSoundForVideo = true;
				UIManagerScript.instance.ToggleSound();
			}
		} else {
			playApplovin();
		}
	}
	
	void OnV4VCResult (bool success, string name, int amount )
	{
		if (success) {
			UIManagerScript.instance.ShowSolution();
		} else {
			UIManagerScript.instance.HideSolution();
		}
	}
	#endregion
	#region AppLovin
	public void playApplovin()
	{
		if (AppLovin.IsIncentInterstitialReady()) {
			AppLovin.ShowRewardedInterstitial();
			if (PersistanceManager.instance.IsSoundOn()) {
				muteSoundForVideo = true;
				UIManagerScript.instance.ToggleSound();
			}
		} else {
			UIManagerScript.instance.ErrorMessage("No video available at the moment!");
		}
	}
	
	public void onAppLovinEventReceived( string ev )
	{
		if (ev.Contains("REWARDAPPROVEDINFO")) {
				applovinRewardApproved = true;
		} else if (ev.Contains("LOADEDREWARDED") || ev.Contains("LOADREWARDEDFAILED")) {
			//Do nothing
		} else if (ev.Contains("USERCLOSEDEARLY")) {
			applovinRewardApproved = false;
		} else if (ev.Contains("HIDDENREWARDED")) {
			AppLovin.LoadRewardedInterstitial();
			if (applovinRewardApproved) {
				UIManagerScript.instance.ShowSolution();
				applovinRewardApproved = false;
			} else {
				UIManagerScript.instance.HideSolution();
			}
			
			// check to see if we have had to mute the sound or not
			if (muteSoundForVideo)
			{
				UIManagerScript.instance.ToggleSound();
				muteSoundForVideo = false;
			}
		}
	}
	#endregion
	#region AdMob
	void CreateBannerUpperCneter()
	{
		banner = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner (TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
		banner.addEventListener("on_banner_ad_loaded", hideWhenLoaded);
	}
	
	public void CreateBanner()
	{
		CreateBannerUpperCneter ();
	}
	
	public void ShowBanner()
	{
		banner.Show ();
	}
	
	public void HideBanner()
	{
		if (banner != null) {
			banner.Hide();
		}
	}
	
	public void DestroyBanner()
	{
		SA_Singleton<AndroidAdMobController>.instance.DestroyBanner (banner.id);
		banner = null;
	}
	
	void RefreshBanner()
	{
		banner.Refresh ();
	}
	
	void hideWhenLoaded()
	{
		banner.Hide ();
	}
	
	public void StartAdMobInterstitialAd()
	{
		if (firstInit)
		{
			firstInit = false;
			return;
		}
		ShowAdMobInterstitial ();
	}
	
	public void LoadInterstitialAd ()
	{
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd ();
	}
	
	public void ShowAdMobInterstitial ()
	{
		if (IsInterstisialsAdReady){
			SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd ();
		} else {
			LoadInterstitialAd();
		}
	}
	#endregion
	#region event handler
	void OnInterstisialsLoaded()
	{
		IsInterstisialsAdReady = true;
	}
	
	void OnInterstisialsOpen()
	{
		IsInterstisialsAdReady = false;
	}

	void OnInterstisialsClosed() {
		LoadInterstitialAd ();
	}

	#endregion
}
