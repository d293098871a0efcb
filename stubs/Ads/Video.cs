// Stand-ins for the AdColony and AppLovin SDKs that AdManagerScript calls, called members only.
// There is no ad network here, so no video is ever available, unless a test's own call
// (MakeVideoAvailable) makes one available. The video then plays until the next frame, and the
// SDK calls back then, as a real SDK calls back after the video and not inside the call.
using System;
using UnityEngine;

public static class AdColony {
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;
	static bool videoAvailable, watchedToTheEnd;

	/// <summary>
	/// For a test only: the next video is available, and is watched to the end or closed early.
	/// </summary>
	public static void MakeVideoAvailable (bool watchedToTheEnd) {
		videoAvailable = true;
		AdColony.watchedToTheEnd = watchedToTheEnd;
	}

	public static void Configure (string appVersion, string appId, string[] zoneIds) {
		Console.WriteLine ("Ads: AdColony set up");
	}

	public static bool IsV4VCAvailable (string zoneId) {
		return videoAvailable;
	}

	public static void ShowV4VC (bool popup, string zoneId) {
		bool watched = watchedToTheEnd;
		videoAvailable = false;
		Console.WriteLine ("Ads: AdColony video plays");
		Host.RunNextFrame (() => {
			OnVideoFinished (true);
			OnV4VCResult (watched, zoneId, watched ? 1 : 0);
		});
	}
}

public static class AppLovin {
	static string listenerName;
	static bool videoAvailable, watchedToTheEnd;

	/// <summary>
	/// For a test only: the next video is available, and is watched to the end or closed early.
	/// </summary>
	public static void MakeVideoAvailable (bool watchedToTheEnd) {
		videoAvailable = true;
		AppLovin.watchedToTheEnd = watchedToTheEnd;
	}

	public static void InitializeSdk () {
		Console.WriteLine ("Ads: AppLovin set up");
	}

	public static void LoadRewardedInterstitial () {
	}

	/// <summary>
	/// The SDK's events go to onAppLovinEventReceived on the object of that name.
	/// </summary>
	public static void SetUnityAdListener (string gameObjectName) {
		listenerName = gameObjectName;
	}

	public static bool IsIncentInterstitialReady () {
		return videoAvailable;
	}

	public static void ShowRewardedInterstitial () {
		bool watched = watchedToTheEnd;
		videoAvailable = false;
		Console.WriteLine ("Ads: AppLovin video plays");
		Host.RunNextFrame (() => {
			GameObject listener = GameObject.Find (listenerName);
			listener.SendMessage ("onAppLovinEventReceived", watched ? "REWARDAPPROVEDINFO" : "USERCLOSEDEARLY");
			listener.SendMessage ("onAppLovinEventReceived", "HIDDENREWARDED");
		});
	}
}
