// Stand-in for the ad SDKs: GoogleMobileAds.Api's interstitial and the appodeal_show script.
// No ad is fetched or shown; LoadAd makes the ad ready, and Show or show_appo prints a line.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () => loaded;

		public void Show ()
		{
			Debug.Log ("[ad] interstitial " + adUnitId + " shown");
			loaded = false;
		}
	}
}

public class appodeal_show : MonoBehaviour
{
	static bool asked;

	// The game asks for the ad by setting this: a line is printed.
	public static bool show_appo {
		get => asked;
		set {
			asked = value;
			if (value)
				Debug.Log ("[ad] appodeal interstitial shown");
		}
	}
}
