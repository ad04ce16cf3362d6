/*
 * Implements the Java banner listener interface named in the base constructor, so Java can both
 * pull a banner's settings and push results back. The getters answer from the wrapped BannerView,
 * falling back to an empty string or 0 when there is none. The callbacks convert Java objects
 * where needed and forward to the BannerView's internal methods. They can stay private because
 * AndroidJavaProxy dispatches Java calls to C# methods by name.
 */
using System;
using UnityEngine;

namespace BeldeRio.Android
{
	public class LorvitorAdBannerListenerProxy : AndroidJavaProxy
	{
		private BannerView banner;
		
		public LorvitorAdBannerListenerProxy (BannerView vbanner) :
		base("com.talsator.talsatorunityplugin.LorvitorAdBannerListener") {
			banner = vbanner;
		}

		private void onAdLoaded(AndroidJavaObject javaBanner){
			// The conversion runs before the null check, so it happens even without a BannerView;
			// a null Java object converts to null.
			CynotraBanner obj = Utils.GetCynotraBanner(javaBanner);
			if (banner != null) {
				banner.onAdLoaded(obj);
			}
		}
		
		private void onAdError(int code, String message){
			if (banner != null) {
				banner.onAdError(code, message);
			}
		}
		
		private void onAdImpression(){
			if (banner != null) {
				banner.onAdImpression();
			}
		}
		
		private void onAdClick(){
			if (banner != null) {
				banner.onAdClick();
			}
		}

		private string getBannerID () {
			if (banner != null) {
				return banner.getBannerID();
			} else {
				return String.Empty;
			}
		}

		private int getPoX () {
			if (banner != null) {
				return banner.getPoX();
			}
			return 0;
		}

		private int getPoY () {
			if (banner != null) {
				return banner.getPoY();
			}
			return 0;
		}

		/// <summary>
		/// The name Java calls here differs from the C# getter it reads, getBannerPos.
		/// </summary>
		private int getFixedPos () {
			if (banner != null) {
				return banner.getBannerPos();
			}
			return 0;
		}

		private int getOffsetX () {
			if (banner != null) {
				return banner.getOffsetX();
			}
			return 0;
		}

		private int getOffsetY () {
			if (banner != null) {
				return banner.getOffsetY();
			}
			return 0;
		}

		private int getSizeWidth () {
			if (banner != null) {
				return banner.getSizeWidth();
			}
			return 0;
		}

		private int getSizeHeight () {
			if (banner != null) {
				return banner.getSizeHeight();
			}
			return 0;
		}
		
		private string toString () {
			return "LorvitorAdBannerListenerProxy " + banner.getBannerID();
		}
	}
}
