/*
 * Implements the Java native-ad listener. Through it Java reads a NativeAd's id, template type,
 * position and width, and reports template impressions, clicks, errors and request results back to
 * it. Without a NativeAd, each getter returns an empty string or 0 and each callback is dropped.
 */
using UnityEngine;

namespace BeldeRio.Android
{
	public class LorvitorAdNativeListenerProxy : AndroidJavaProxy
	{
		private NativeAd native;
		
		public LorvitorAdNativeListenerProxy(NativeAd vNative) :
		base("com.talsator.talsatorunityplugin.LorvitorAdNativeListener") {
			this.native = vNative;
		}
		
		private void onTemplateImpression(){
			if (native != null) {
				native.onTemplateImpression();
			}
		}
		
		private void onTemplateClick(){
			if (native != null) {
				native.onTemplateClick();
			}
		}
		
		private void onTemplateError(int code, string message){
			if (native != null) {
				native.onTemplateError(code, message);
			}
		}
		
		private void onRequestFinish(AndroidJavaObject javaEvent,AndroidJavaObject javaNative){
			if (native != null) {
				// Both Java objects are turned into C# copies, which NativeAd keeps for a later
				// ShowNativeAd.
				LorvitorEvent lorvitorEvent = Utils.GetLorvitorEvent(javaEvent);
				CynotraNative cynotraNative = Utils.GetCynotraNative(javaNative);
				native.onRequestFinish(lorvitorEvent, cynotraNative);
			}
		}

		private string getNativeID () {
			if (native != null) {
				return native.getNativeID();
			}
			return string.Empty;
		}

		private int getTalsaTorTemplate () {
			if (native != null) {
				return native.getTalsaTorTemplate();
			}
			return 0;
		}

		private int getPoX () {
			if (native != null) {
				return native.getPoX();
			}
			return 0;
		}

		private int getPoY () {
			if (native != null) {
				return native.getPoY();
			}
			return 0;
		}

		private int getSizeWidth () {
			if (native != null) {
				return native.getSizeWidth();
			}
			return 0;
		}

		/// <summary>
		/// Joins id, template and width with runs of spaces; it goes through the proxy's own
		/// getters, so a missing NativeAd shows as an empty id and zeros.
		/// </summary>
		public string toString () {
			return getNativeID() + "    " + getTalsaTorTemplate() + "     " + getSizeWidth();
		}
	}
}
