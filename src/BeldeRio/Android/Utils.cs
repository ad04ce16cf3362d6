/*
 * Holds the Java class names used by the bridge and converts ad data between Java objects and the
 * C# data classes. Each GetX method reads a Java object through its getters into a new C# object.
 * Each GetXJavaObject builds a new Java object and fills it through setters. All of them turn null
 * into null. Fields are copied by method name, so every getter and setter named here must exist on
 * the Java class with the matching type, or the call fails when made.
 */
using UnityEngine;

namespace BeldeRio.Android
{
	public class Utils
	{
		/// <summary>
		/// Inside this class a constant such as CynotraVideo is the string wherever an expression
		/// is expected. Where a type is expected, as in return types and new CynotraVideo(), the
		/// same name still means the C# class.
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
		public static AndroidJavaObject GetCynotraVideoJavaObject(CynotraVideo video){
			if (video == null) {
				return null;
			}
			// CynotraVideo is the constant string here, so this creates that Java class through
			// its no-argument constructor.
			AndroidJavaObject jobj = new AndroidJavaObject(CynotraVideo);
			jobj.Call("setAdId", video.getAdId());	
			jobj.Call("setPlacementId", video.getPlacementId());	
			jobj.Call("setLocalCacheUrl", video.getLocalCacheUrl());	
			jobj.Call("setTitle", video.getTitle());	
			jobj.Call("setIconImg", video.getIconImg());	
			// Icon and video sizes and the video time are strings on the C# side, so these setters
			// receive string arguments.
			jobj.Call("setIconWidth", video.getIconWidth());	
			jobj.Call("setIconHeight", video.getIconHeight());	
			jobj.Call("setLinkUrl", video.getLinkUrl());	
			jobj.Call("setVideoTime", video.getVideoTime());	
			jobj.Call("setVideoWidth", video.getVideoWidth());	
			jobj.Call("setVideoHeight", video.getVideoHeight());	
			jobj.Call("setVideoUrl", video.getVideoUrl());
			return jobj; 
		}

		public static CynotraVideo GetCynotraVideo(AndroidJavaObject javaVideo){
			if (javaVideo == null) {
				return null;
			}
			CynotraVideo video =  new CynotraVideo();
			video.setAdId(javaVideo.Call<string>("getAdId"));
			video.setPlacementId(javaVideo.Call<string>("getPlacementId"));
			video.setLocalCacheUrl(javaVideo.Call<string>("getLocalCacheUrl"));
			video.setTitle(javaVideo.Call<string>("getTitle"));
			video.setIconImg(javaVideo.Call<string>("getIconImg"));
			// Read as strings to match the C# fields, which are all strings.
			video.setIconWidth(javaVideo.Call<string>("getIconWidth"));
			video.setIconHeight(javaVideo.Call<string>("getIconHeight"));
			video.setLinkUrl(javaVideo.Call<string>("getLinkUrl"));
			video.setVideoTime(javaVideo.Call<string>("getVideoTime"));
			video.setVideoWidth(javaVideo.Call<string>("getVideoWidth"));
			video.setVideoHeight(javaVideo.Call<string>("getVideoHeight"));
			video.setVideoUrl(javaVideo.Call<string>("getVideoUrl"));
			return video;
		}

		public static CynotraInterstitial GetCynotraInterstitial(AndroidJavaObject javaInterstitial){
			if (javaInterstitial == null) {
				return null;
			}
			CynotraInterstitial interstitial =  new CynotraInterstitial();
			// Only the ad id is copied; no other field of the Java interstitial is read.
			interstitial.setAdId(javaInterstitial.Call<string>("getAdId"));
			return interstitial;
		}

		public static CynotraBanner GetCynotraBanner(AndroidJavaObject javaBanner){
			if (javaBanner == null) {
				return null;
			}
			CynotraBanner banner = new CynotraBanner();
			// Only the placement id and ad id are copied into the C# banner.
			banner.setPlacementId(javaBanner.Call<string>("getPlacementId"));
			banner.setAdId(javaBanner.Call<string>("getAdId"));
			return banner;
		}

		public static CynotraNative GetCynotraNative(AndroidJavaObject javaNative){
			if (javaNative == null) {
				return null;
			}

			CynotraNative native = new CynotraNative();
			native.setAdId(javaNative.Call<string>("getAdId"));
			native.setDesc(javaNative.Call<string>("getDesc"));
			native.setIconUrl(javaNative.Call<string>("getIconUrl"));
			native.setLinkUrl(javaNative.Call<string>("getLinkUrl"));
			native.setImageUrl(javaNative.Call<string>("getImageUrl"));
			native.setPlacementId(javaNative.Call<string>("getPlacementId"));
			// Rating is the one non-string field and is read as a float, so the Java getter must
			// return float.
			native.setRating(javaNative.Call<float>("getRating"));
			native.setTitle(javaNative.Call<string>("getTitle"));
			return native;
		}

		/// <summary>
		/// Builds the Java copy of a native ad, ad id included, so the native side knows the ad.
		/// </summary>
		public static AndroidJavaObject GetCynotraNativeJavaObject(CynotraNative native){
			if (native == null) {
				return null;
			}
			AndroidJavaObject jobj = new AndroidJavaObject(CynotraNative);
			jobj.Call("setAdId", native.getAdId());
			jobj.Call("setDesc", native.getDesc());
			// The rating is passed back to Java as a float, mirroring how GetCynotraNative reads
			// it.
			jobj.Call("setRating", native.getRating());
			jobj.Call("setIconUrl", native.getIconUrl());
			jobj.Call("setPlacementId", native.getPlacementId());	
			jobj.Call("setTitle", native.getTitle());
			jobj.Call("setImageUrl", native.getImageUrl());	
			jobj.Call("setLinkUrl", native.getLinkUrl());
			return jobj;
		}

		public static LorvitorEvent GetLorvitorEvent(AndroidJavaObject javaEvent){
			if (javaEvent == null) {
				return null;
			}
			LorvitorEvent lorvitorEvent = new LorvitorEvent();
			lorvitorEvent.setAdId(javaEvent.Call<string>("getAdId"));
			// Read as an int; NativeAd compares it with CynotraStatus.STATUS_OK to decide whether
			// the stored ad may be shown.
			lorvitorEvent.setCode(javaEvent.Call<int>("getCode"));
			lorvitorEvent.setMessage(javaEvent.Call<string>("getMessage"));
			return lorvitorEvent;
		}
	}
}
