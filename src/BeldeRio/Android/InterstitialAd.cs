/*
 * Wraps a Java interstitial handler taken from the plugin singleton and offers load, show and
 * availability checks over it. Before each Java call it registers itself with the plugin as the
 * interstitial context, which wraps it in a new LorvitorInterstitialListenerProxy. Java callbacks
 * then reach the internal on* methods, which raise the matching public events when someone has
 * subscribed.
 */
using UnityEngine;

namespace BeldeRio.Android
{
	public class InterstitialAd : ILorvitorInterstitialAd
	{
		//生成的Android Java对象，从native方法中获取到
		private AndroidJavaObject mInterstitialAd;
		//广告位id
		private string unitID;

		//广告加载失败
		public event LorvitorInterstitialEventTwo OnInterstitialLoadFailed;
		//广告展示失败，
		public event LorvitorInterstitialEventTwo OnInterstitialError;
		//广告点击
		public event LorvitorInterstitialEventNone OnInterstitialClick;
		//广告展示成功
		public event LorvitorInterstitialEventNone OnInterstitialImpression;
		//广告关闭
		public event LorvitorInterstitialEventNone OnInterstitialClose;
		//广告加载成功
		public event LorvitorInterstitialEventOne OnInterstitialLoadSuccess;
		
		/// <summary>
		/// Never called; GetInterstitial sets the field directly.
		/// </summary>
		private void SetMInterstitialAD(AndroidJavaObject obj){
			mInterstitialAd = obj;
		}

		/// <summary>
		/// The handler comes from GetInstance, which creates and pre-initialises the plugin on
		/// first use. If the plugin's Java object is missing, the handler stays null: load and show
		/// then do nothing and the availability check returns false.
		/// </summary>
		public static InterstitialAd GetInterstitial(){
			InterstitialAd interstitialAd = new InterstitialAd();
			interstitialAd.mInterstitialAd = LorvitorMobSDKUnityPlugin.GetInstance().GetInterstitialInstance();
			return interstitialAd;
		}

		internal void onInterstitialLoadSuccess(CynotraInterstitial interstitial){
			if (OnInterstitialLoadSuccess != null) {
				OnInterstitialLoadSuccess (interstitial);
			}
		}

		internal void onInterstitialLoadFailed (int code, string s)
		{
			if (OnInterstitialLoadFailed != null) {
				OnInterstitialLoadFailed (code, s);
			}
		}

		internal void onInterstitialImpression ()
		{
			if (OnInterstitialImpression != null) {
				OnInterstitialImpression ();
			}
		}

		internal void onInterstitialClick ()
		{
			if (OnInterstitialClick != null) {
				OnInterstitialClick ();
			}
		}

		internal void onInterstitialClose ()
		{
			if (OnInterstitialClose != null) {
				OnInterstitialClose ();
			}
		}

		internal void onInterstitialError (int code, string s)
		{
			if (OnInterstitialError != null) {
				OnInterstitialError (code, s);
			}
		}

		public void LoadInterstitial (string placementID)
		{
			// With no handler the request is dropped silently, and no failure event is raised.
			if (mInterstitialAd == null) {
                return;
            }
			// The context is set before the Java call so that callbacks caused by this load are
			// bound to this instance.
			LorvitorMobSDKUnityPlugin.instance.SetInterstitialContext(this);
			mInterstitialAd.Call ("loadInterstitial", placementID);
		}

		public void ShowInterstitial (string placementID)
		{
			if (mInterstitialAd == null) {
                return;
            }
            LorvitorMobSDKUnityPlugin.instance.SetInterstitialContext(this);
			mInterstitialAd.Call ("showInterstitial", placementID);
		}

		public bool IsInterstitialAvailable (string placementID)
		{
			if (mInterstitialAd == null) {
				return false;
			}
			LorvitorMobSDKUnityPlugin.instance.SetInterstitialContext(this);
			// Even a plain availability check registers the context again before asking Java.
			return mInterstitialAd.Call<bool> ("isInterstitialAvailable", placementID);
		}
	}
}
