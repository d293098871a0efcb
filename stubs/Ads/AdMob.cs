// Stand-in for the AdMob plug-in that AdManagerScript calls (UnionAssets.FLE.EventDispatcher,
// SA_Singleton, AndroidAdMobController, GoogleMobileAdBanner, GADBannerSize), called members only.
// There is no ad network here: no interstitial or banner ever loads, and the stand-in writes
// what it is asked to do to standard output.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE {

	public class EventDispatcher {
		readonly Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>> ();

		public void addEventListener (string eventName, Action handler) {
			if (!listeners.ContainsKey (eventName)) {
				listeners [eventName] = new List<Action> ();
			}
			listeners [eventName].Add (handler);
		}

		public void dispatch (string eventName) {
			if (listeners.ContainsKey (eventName)) {
				listeners [eventName].ForEach (handler => handler ());
			}
		}
	}
}

public static class SA_Singleton<T> where T : new () {
	static T single;

	public static T instance {
		get {
			if (single == null) {
				single = new T ();
			}
			return single;
		}
	}
}

public enum GADBannerSize {
	SMART_BANNER
}

public class GoogleMobileAdBanner : UnionAssets.FLE.EventDispatcher {
	public GoogleMobileAdBanner (int id) {
		this.id = id;
	}

	public int id { get; private set; }

	public void Show () {
		Console.WriteLine ("Ads: banner " + id + " shown");
	}

	public void Hide () {
		Console.WriteLine ("Ads: banner " + id + " hidden");
	}

	public void Refresh () {
		Console.WriteLine ("Ads: banner " + id + " refreshed");
	}
}

public class AndroidAdMobController : UnionAssets.FLE.EventDispatcher {
	int bannersCreated;

	public void Init (string bannersUnitId) {
		Console.WriteLine ("Ads: AdMob set up");
	}

	public void SetInterstisialsUnitID (string interstisialsUnitId) {
	}

	public void AddKeyword (string keyword) {
	}

	public void LoadInterstitialAd () {
		Console.WriteLine ("Ads: interstitial asked for");
	}

	public void ShowInterstitialAd () {
		Console.WriteLine ("Ads: interstitial shown");
	}

	public GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size) {
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner (++bannersCreated);
		Console.WriteLine ("Ads: banner " + banner.id + " created");
		return banner;
	}

	public void DestroyBanner (int id) {
		Console.WriteLine ("Ads: banner " + id + " destroyed");
	}
}
