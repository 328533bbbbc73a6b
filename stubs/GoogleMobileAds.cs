// A plain stand-in for the Google Mobile Ads plug-in: no network and no real ad. A requested
// interstitial is loaded at once; Show prints a line and the ad is then no longer loaded.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build(){
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId){
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request){
			loaded = true;
		}

		public bool IsLoaded(){
			return loaded;
		}

		public void Show(){
			loaded = false;
			Debug.Print("ad shown: " + adUnitId);
		}
	}
}
