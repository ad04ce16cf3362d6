/*
 * Holds a banner's ad unit id, size and placement, and hands itself to the plugin singleton when a
 * load is requested. The handoff wraps it in a LorvitorAdBannerListenerProxy. The Java side then
 * reads the placement back through the proxy's getters and reports load, error, impression and
 * click callbacks, which the internal on* methods forward to the public events. One constructor
 * fills x and y, the other the fixed position and offsets; whatever the chosen constructor skips
 * keeps its default of 0.
 */
using System;
using UnityEngine;

namespace BeldeRio.Android
{
	public class BannerView: ILorvitorBannerAd
	{
		//mobi的广告位ID
		String adID;
		//banner的宽高
		AdSize size;

		//banner的位置
		int x,y;
		/// <summary>
		/// Set only by the five-argument constructor; the Java side reads them back through
		/// getOffsetX and getOffsetY.
		/// </summary>
		int offsetX, offsetY;
		int bannerPos;

		/// <summary>
		/// For Inmobi
		/// </summary>
		public BannerView (string adUnitID, AdSize size, int x, int y)
		{
			adID = adUnitID;
			this.size = size;
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// For Cynotra
		/// </summary>
		public BannerView (string adUnitID, AdSize size, int bannerPos,int offsetX, int offsetY)
		{
			adID = adUnitID;
			this.size = size;

			this.bannerPos = bannerPos;
			this.offsetX = offsetX;
			this.offsetY = offsetY;
		}

		//广告栏请求成功，展示成功
		public event LorvitorBannerEventNone OnAdImpression;
		public event LorvitorBannerEventNone OnAdClick;
		public event LorvitorBannerEventIntAndString OnAdError;
		public event LorvitorBannerEventCynotra OnAdLoaded;
		
		/// <summary>
		/// Reached from the proxy when Java reports a load; like the other forwarders it checks for
		/// subscribers first, so a callback with no handler is dropped.
		/// </summary>
		internal void onAdLoaded(CynotraBanner cynotraBanner){
			if (OnAdLoaded != null) {
				OnAdLoaded (cynotraBanner);
			}
		}
		
		internal void onAdError( int code, string message){
			if (OnAdError != null) {
				OnAdError (code, message);
			}
		}
		
		internal void onAdImpression(){
			if (OnAdImpression != null) {
				OnAdImpression ();
			}
		}
		
		internal void onAdClick(){
			if (OnAdClick != null) {
				OnAdClick ();
			}
		}

		internal string getBannerID () {
			return this.adID;
		}

		internal int getPoX () {
			return x;
		}

		internal int getPoY () {
			return y;
		}

		internal int getBannerPos () {
			return bannerPos;
		}

		internal int getOffsetX () {
			return offsetX;
		}

		internal int getOffsetY () {
			return offsetY;
		}

		internal int getSizeWidth () {
			return size.Width;
		}

		internal int getSizeHeight () {
			return size.Height;
		}

		/// <summary>
		/// 加载banner广告
		/// </summary>
		public void LoadAd () {
			// Each load builds a new proxy pointing back at this instance. It reads the static
			// instance field directly rather than calling GetInstance, so the plugin must already
			// have been created.
			LorvitorAdBannerListenerProxy bannerProxy = new LorvitorAdBannerListenerProxy(this);
			LorvitorMobSDKUnityPlugin.instance.LoadBannerAD(bannerProxy);
		}

		/// <summary>
		/// 加载固定位置的banner广告
		/// </summary>
		public void LoadFixedBannerAd () {
			LorvitorAdBannerListenerProxy bannerProxy = new LorvitorAdBannerListenerProxy(this);
			LorvitorMobSDKUnityPlugin.instance.LoadFixedBannerAD(bannerProxy);
		}

		public void AutoRefresh (bool refresh) {}

		/// <summary>
		/// 隐藏banner广告栏
		/// </summary>
		public void HideAd () {
			// Only the ad unit id is passed, so the banner is identified by that id when hiding.
			LorvitorMobSDKUnityPlugin.instance.HideBannerAD(this.getBannerID());
		}
	}
}
