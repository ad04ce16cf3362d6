/*
 * Implements the Java interstitial listener and forwards each callback to the InterstitialAd it
 * was built for, dropping it when that reference is null. Only the load-success callback converts
 * its argument, into a CynotraInterstitial that carries just the ad id.
 */
using System;
using UnityEngine;

namespace BeldeRio.Android
{
	public class LorvitorInterstitialListenerProxy : AndroidJavaProxy
	{
		private InterstitialAd ad;
		
		public LorvitorInterstitialListenerProxy(InterstitialAd iAd) :
		base("com.talsator.talsatorunityplugin.LorvitorInterstitialListener") {
			ad = iAd;
		}

		internal void onInterstitialLoadSuccess(AndroidJavaObject javaInterstitial){
			if (ad != null) {
				CynotraInterstitial interstitial = Utils.GetCynotraInterstitial(javaInterstitial);
				ad.onInterstitialLoadSuccess(interstitial);
			}
		}

		internal void onInterstitialLoadFailed (int code, String s)
		{
			if (ad != null) {
				ad.onInterstitialLoadFailed(code, s);
			}
		}

		internal void onInterstitialImpression ()
		{
			if (ad != null) {
				ad.onInterstitialImpression();
			}
		}

		internal void onInterstitialClick ()
		{
			if (ad != null) {
				ad.onInterstitialClick();
			}
		}

		internal void onInterstitialClose ()
		{
			if (ad != null) {
				ad.onInterstitialClose();
			}
		}
		
		internal void onInterstitialError (int code, String s)
		{
			if (ad != null) {
				ad.onInterstitialError(code, s);
			}
		}
	}
}
