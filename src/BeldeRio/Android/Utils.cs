using UnityEngine;

namespace BeldeRio.Android
{
	/// <summary>
	/// Java class names and converters between native ad objects and their C# copies.
	/// </summary>
	public class Utils
	{
		/// <summary>
		/// These names must match the Java classes exactly; a mismatch only fails when the class is
		/// created at run time.
		/// </summary>
		public const string CynotraVideo             = "com.valtemex.sdk.export.entity.CynotraVideo";
		public const string LorvitorVideoAdListener    = "com.talsator.talsatorunityplugin.LorvitorVideoAdListener";
		public const string LorvitorInterstitialListener    = "com.talsator.talsatorunityplugin.LorvitorInterstitialListener";
		public const string LorvitorRewardVideoListener    = "com.talsator.talsatorunityplugin.LorvitorRewardVideoAdListener";
		public const string LorvitorVideoHandler            = "com.talsator.talsatorunityplugin.VideoHandler";
		public const string LorvitorMobUnityPlugin            = "com.talsator.talsatorunityplugin.TalsatorSDKUnityPlugin";
		public const string LorvitorAdBannerListener            = "com.talsator.talsatorunityplugin.LorvitorAdBannerListener";
		public const string LorvitorAdNativeListener            = "com.talsator.talsatorunityplugin.LorvitorAdNativeListener";
		public const string CynotraNative            = "com.valtemex.sdk.export.entity.CynotraNative";

		/// <summary>
		/// Copies fields one by one through Java setters; a field added to CynotraVideo must be
		/// added both here and in GetCynotraVideo.
		/// </summary>
		public static AndroidJavaObject GetCynotraVideoJavaObject(CynotraVideo aia){
			if (aia == null) {
				return null;
			}
			AndroidJavaObject jobj = new AndroidJavaObject(CynotraVideo);
			jobj.Call("setAdId", aia.getAdId());	
			jobj.Call("setPlacementId", aia.getPlacementId());	
			jobj.Call("setLocalCacheUrl", aia.getLocalCacheUrl());	
			jobj.Call("setTitle", aia.getTitle());	
			jobj.Call("setIconImg", aia.getIconImg());	
			jobj.Call("setIconWidth", aia.getIconWidth());	
			jobj.Call("setIconHeight", aia.getIconHeight());	
			jobj.Call("setLinkUrl", aia.getLinkUrl());	
			jobj.Call("setVideoTime", aia.getVideoTime());	
			jobj.Call("setVideoWidth", aia.getVideoWidth());	
			jobj.Call("setVideoHeight", aia.getVideoHeight());	
			jobj.Call("setVideoUrl", aia.getVideoUrl());
			return jobj; 
		}

		/// <summary>
		/// Null in gives null out; each getter is a separate call across the Java boundary.
		/// </summary>
		public static CynotraVideo GetCynotraVideo(AndroidJavaObject aia){
			if (aia == null) {
				return null;
			}
			CynotraVideo cynotra =  new CynotraVideo();
			cynotra.setAdId(aia.Call<string>("getAdId"));
			cynotra.setPlacementId(aia.Call<string>("getPlacementId"));
			cynotra.setLocalCacheUrl(aia.Call<string>("getLocalCacheUrl"));
			cynotra.setTitle(aia.Call<string>("getTitle"));
			cynotra.setIconImg(aia.Call<string>("getIconImg"));
			cynotra.setIconWidth(aia.Call<string>("getIconWidth"));
			cynotra.setIconHeight(aia.Call<string>("getIconHeight"));
			cynotra.setLinkUrl(aia.Call<string>("getLinkUrl"));
			cynotra.setVideoTime(aia.Call<string>("getVideoTime"));
			cynotra.setVideoWidth(aia.Call<string>("getVideoWidth"));
			cynotra.setVideoHeight(aia.Call<string>("getVideoHeight"));
			cynotra.setVideoUrl(aia.Call<string>("getVideoUrl"));
			return cynotra;
		}

		/// <summary>
		/// Only the ad id is copied.
		/// </summary>
		public static CynotraInterstitial GetCynotraInterstitial(AndroidJavaObject aia){
			if (aia == null) {
				return null;
			}
			CynotraInterstitial cynotra =  new CynotraInterstitial();
			cynotra.setAdId(aia.Call<string>("getAdId"));
			return cynotra;
		}

		public static CynotraBanner GetCynotraBanner(AndroidJavaObject aia){
			if (aia == null) {
				return null;
			}
			CynotraBanner aiab = new CynotraBanner();
			aiab.setPlacementId(aia.Call<string>("getPlacementId"));
			aiab.setAdId(aia.Call<string>("getAdId"));
			return aiab;
		}

		/// <summary>
		/// The rating comes across as a float and needs a matching Java return type.
		/// </summary>
		public static CynotraNative GetCynotraNative(AndroidJavaObject aia){
			if (aia == null) {
				return null;
			}

			CynotraNative aian = new CynotraNative();
			aian.setAdId(aia.Call<string>("getAdId"));
			aian.setDesc(aia.Call<string>("getDesc"));
			aian.setIconUrl(aia.Call<string>("getIconUrl"));
			aian.setLinkUrl(aia.Call<string>("getLinkUrl"));
			aian.setImageUrl(aia.Call<string>("getImageUrl"));
			aian.setPlacementId(aia.Call<string>("getPlacementId"));
			aian.setRating(aia.Call<float>("getRating"));
			aian.setTitle(aia.Call<string>("getTitle"));
			return aian;
		}

		/// <summary>
		/// Builds the Java copy of a native ad, ad id included, so the native side knows the ad.
		/// </summary>
		public static AndroidJavaObject GetAiaNativeJavaObject(CynotraNative native){
			if (native == null) {
				return null;
			}
			AndroidJavaObject jobj = new AndroidJavaObject(CynotraNative);
			jobj.Call("setAdId", native.getAdId());
			jobj.Call("setDesc", native.getDesc());
			jobj.Call("setRating", native.getRating());
			jobj.Call("setIconUrl", native.getIconUrl());
			jobj.Call("setPlacementId", native.getPlacementId());	
			jobj.Call("setTitle", native.getTitle());
			jobj.Call("setImageUrl", native.getImageUrl());	
			jobj.Call("setLinkUrl", native.getLinkUrl());
			return jobj;
		}

		/// <summary>
		/// ShowNativeAd treats code 0 on this event as success.
		/// </summary>
		public static LorvitorEvent GetLorvitorEvent(AndroidJavaObject noxevent){
			if (noxevent == null) {
				return null;
			}
			LorvitorEvent mevent = new LorvitorEvent();
			mevent.setAdId(noxevent.Call<string>("getAdId"));
			mevent.setCode(noxevent.Call<int>("getCode"));
			mevent.setMessage(noxevent.Call<string>("getMessage"));
			return mevent;
		}
	}
}
