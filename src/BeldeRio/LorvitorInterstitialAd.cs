using System;
using UnityEngine;

namespace BeldeRio
{
	public delegate void LorvitorInterstitialEventTwo(int n, string s);
	public delegate void LorvitorInterstitialEventNone();
	public delegate void LorvitorInterstitialEventOne(CynotraInterstitial interstitial);
	/// <summary>
	/// Forwards the Android interstitial client's callbacks as its own events. Every call does
	/// nothing when no client was obtained.
	/// </summary>
	public class LorvitorInterstitialAd : ILorvitorInterstitialAd
	{
		private ILorvitorInterstitialAd client;
		/// <summary>
		/// Leaves client null, so an instance built here never loads, shows or raises events. Use
		/// GetLorvitorInterstitialAd instead.
		/// </summary>
		public LorvitorInterstitialAd()
		{
			
		}
		public event LorvitorInterstitialEventTwo OnInterstitialLoadFailed;
		public event LorvitorInterstitialEventTwo OnInterstitialError;
		public event LorvitorInterstitialEventNone OnInterstitialClick;
		public event LorvitorInterstitialEventNone OnInterstitialImpression;
		public event LorvitorInterstitialEventNone OnInterstitialClose;
		public event LorvitorInterstitialEventOne OnInterstitialLoadSuccess;

		/// <summary>
		/// Every call builds a new wrapper and attaches a fresh set of forwarding handlers to the
		/// client it gets back.
		/// </summary>
		public static LorvitorInterstitialAd GetLorvitorInterstitialAd()
		{
			LorvitorInterstitialAd tmpInterstitialAd = new LorvitorInterstitialAd ();

#if UNITY_IOS
			tmpInterstitialAd.client =  BeldeRio.iOS.InterstitialAd.GetInterstitial();
#else
			tmpInterstitialAd.client =  BeldeRio.Android.InterstitialAd.GetInterstitial();
#endif
			if (tmpInterstitialAd.client != null) {
				// Handlers read the wrapper's event when the callback fires, so subscribers added
				// after this returns still get it. The null check skips raising an event with no
				// subscribers, which would throw.
				tmpInterstitialAd.client.OnInterstitialLoadFailed += delegate(int n ,string s) {
					if(tmpInterstitialAd.OnInterstitialLoadFailed != null)
					{
						tmpInterstitialAd.OnInterstitialLoadFailed(n,s);	
					}
				};
				tmpInterstitialAd.client.OnInterstitialLoadSuccess += delegate(CynotraInterstitial interstitial) {
					if(tmpInterstitialAd.OnInterstitialLoadSuccess != null)
					{
						tmpInterstitialAd.OnInterstitialLoadSuccess(interstitial);	
					}
				};
				tmpInterstitialAd.client.OnInterstitialClick +=delegate() {
                    // The two logs tell apart a click arriving from the plugin and one reaching a
                    // game subscriber.
                    Debug.Log("LorvitorInterstitialclick 1-------");
					if(tmpInterstitialAd.OnInterstitialClick != null)
					{
                        Debug.Log("LorvitorInterstitialclick 2-------");
                        tmpInterstitialAd.OnInterstitialClick ();	
					}
				};
				tmpInterstitialAd.client.OnInterstitialImpression +=delegate() {
					if(tmpInterstitialAd.OnInterstitialImpression != null)
					{
						tmpInterstitialAd.OnInterstitialImpression ();	
					}
				};
				tmpInterstitialAd.client.OnInterstitialError += delegate(int n, string s) {
					if(tmpInterstitialAd.OnInterstitialError != null)
					{
						tmpInterstitialAd.OnInterstitialError(n,s);	
					}
				};
				tmpInterstitialAd.client.OnInterstitialClose +=delegate() {
                    Debug.Log("LorvitorInterstitialclose 1------");
					if(tmpInterstitialAd.OnInterstitialClose != null)
					{
                        Debug.Log("LorvitorInterstitialclose 2------");
                        tmpInterstitialAd.OnInterstitialClose ();	
					}
				};
			}
			return tmpInterstitialAd;
		}
		public bool IsInterstitialAvailable(String placementID)
		{
			if (client != null) {
				return client.IsInterstitialAvailable (placementID);
			} else {
				// With no client nothing can be shown, so report unavailable.
				return false;
			}
		}
		public  void LoadInterstitial(String placementID)
		{
			if (client != null) {
				client.LoadInterstitial (placementID);
			} 
		}
		public void ShowInterstitial(String placementID)
		{
			if (client != null) {
				client.ShowInterstitial (placementID);
			} 
		}

	}
}
