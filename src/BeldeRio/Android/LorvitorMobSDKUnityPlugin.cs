/*
 * Holds the single Java plugin object and wraps each Java method the ad classes use. GetInstance
 * creates the singleton on first use and runs PreInit, which calls the Java class's static
 * getInstance and stores the result. Most wrappers return early, or return 0 or null, while that
 * object is missing. Ad classes fetch their Java handlers and register listener proxies here, so
 * GetInstance must run before any code reads the public instance field directly.
 */
using System;
using UnityEngine;

namespace BeldeRio.Android
{
	public class LorvitorMobSDKUnityPlugin
	{
		/// <summary>
		/// Set only by GetInstance, so reading it directly before then gives null.
		/// </summary>
		public static LorvitorMobSDKUnityPlugin instance;
		//Native对象
		private AndroidJavaObject lorvitorAd;

		//unity调用原生方法首先需要获取NoxMobUnityPlugin对象并调用preInit
		public static LorvitorMobSDKUnityPlugin GetInstance()
		{
			if (instance == null) {
				instance = new LorvitorMobSDKUnityPlugin ();
				instance.PreInit ();
			}
			return instance;
		}

		public void PreInit()
		{
			// Safe to call again: it only retries the lookup while the Java object is still null.
			if (lorvitorAd == null) {
				AndroidJavaClass unityJavaClass = new AndroidJavaClass(Utils.LorvitorMobUnityPlugin);
				if (unityJavaClass == null) {
					return;
				}
				lorvitorAd = unityJavaClass.CallStatic<AndroidJavaObject>("getInstance");
				if (lorvitorAd == null) {
					// A failed lookup is only logged, and the wrappers that check the object then
					// do nothing.
					Debug.LogError("LorvitorMobSDKUnityPlugin pre Init failed!");
					return;
				}
			}
		}

		//debug模式
		public void SetDebug(bool isDebug){
			if (lorvitorAd == null) {
				return;
			}
			lorvitorAd.Call ("setDebug", isDebug);
		}
		
		//设置unity的激励视频listener
		public void SetRewardVideoContext(RewardVideoAd rewardVideo){
			// Unlike the other calls, this and SetInterstitialContext do not check lorvitorAd for
			// null.
			lorvitorAd.Call("setRewardVideoContext",new LorvitorRewardVideoAdListenerProxy(rewardVideo));
		}
		
		//设置unity的插页式listener
		public void SetInterstitialContext(InterstitialAd interstitial){
			// Each call builds a new listener proxy around the given ad and passes it to Java.
			lorvitorAd.Call("setInterstitialContext",new LorvitorInterstitialListenerProxy(interstitial));			
		}

		//初始化
		public void Init(String token, String appkey){
			if (lorvitorAd == null) {
				return;
			}
			lorvitorAd.Call ("init", token, appkey);
		}
		
		public int GetWidth(){
			if (lorvitorAd == null) {
				return 0;
			}
			return lorvitorAd.Call<int> ("getWidth");
						
		}

		public int GetCalculatedHeight(){
			if (lorvitorAd == null) {
				return 0;
			}
			// The Java method name is passed as a string and must match the Java side's spelling
			// exactly.
			return lorvitorAd.Call<int> ("getCalCulateHeight");
		}

		public int GetHeight(){
			if (lorvitorAd == null) {
				return 0;
			}
			return lorvitorAd.Call<int> ("getHeight");
		}
		
		//插页式广告 获取原生对象
		public AndroidJavaObject GetInterstitialInstance(){
			if (lorvitorAd == null) {
				return null;
			}
			// The returned handler is the object on which InterstitialAd calls its load, show and
			// availability methods.
			return lorvitorAd.Call<AndroidJavaObject> ("getInterstitialHandler");
		}
		
		//激励视频 获取原生对象
		public AndroidJavaObject GetRewardVideoInstance(){
			if (lorvitorAd == null) {
				return null;
			}
			return lorvitorAd.Call<AndroidJavaObject> ("getRewardVideoHandler");
		}
		
		public void LoadBannerAD(LorvitorAdBannerListenerProxy bannerProxy){
			if (lorvitorAd == null) {
				return;
			}
			Debug.Log("loadBannerAd ---------------------");
			lorvitorAd.Call ("loadBannerAd", bannerProxy);
		}
		
		public void LoadFixedBannerAD(LorvitorAdBannerListenerProxy bannerProxy){
			if (lorvitorAd == null) {
				return;
			}
			Debug.Log("loadFixedBannerAd ----------------");
			lorvitorAd.Call ("loadFixedBannerAd", bannerProxy);
		}
		
		//隐藏banner栏
		public void HideBannerAD(string id){
			if (lorvitorAd == null) {
				return;
			}
			Debug.Log("loadBannerAd ---------------------");
			lorvitorAd.Call ("hideBannerAd", id);
		}
		
		public void LoadNativeAD(LorvitorAdNativeListenerProxy nativeProxy){
			if (lorvitorAd == null) {
				return;
			}
			lorvitorAd.Call("loadNative", nativeProxy);
		}
		
		/// <summary>
		/// The second argument is the Java copy of the ad data, rebuilt from the C# copy by Utils.
		/// </summary>
		public void ShowNativeAD(LorvitorAdNativeListenerProxy nativeProxy,AndroidJavaObject obj){
			if (lorvitorAd == null) {
				return;
			}
			lorvitorAd.Call("showNative", nativeProxy, obj);
		}
		
		public void HideNativeAD(String id){
			if (lorvitorAd == null) {
				return;
			}
			lorvitorAd.Call("hideNative",id);
		}
	}
}
