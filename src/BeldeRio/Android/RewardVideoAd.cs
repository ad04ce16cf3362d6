/*
 * Wraps the Java reward video handler taken from the plugin and offers load, availability and show
 * calls over it. Before each Java call it registers itself as the plugin's reward video context,
 * which wraps it in a new LorvitorRewardVideoAdListenerProxy. Java callbacks then reach the
 * internal on* methods, which raise the matching public events only when someone has subscribed. A
 * null handler makes load and show do nothing and makes availability return false.
 */
using UnityEngine;

namespace BeldeRio.Android
{
	public class RewardVideoAd : ILorvitorRewardAd
	{
		//生成的Android Java对象，从native方法中获取到
		private AndroidJavaObject mRewardAd;
		//广告位id
		private string unitID;

		//激励视频广告加载失败
		public event LorvitorRewardVideoAdEventIntAndString OnLoadFailed;
		//广告加载成功
		public event LorvitorRewardVideoAdEventOneCynotra OnLoadSuccess;
		//激励视频开始播放
		public event LorvitorRewardVideoAdEventNone OnRewardedVideoStart;
		//激励视频展示成功
		public event LorvitorRewardVideoAdEventNone OnRewardedVideoPlaying;
		//激励视频关闭
		public event LorvitorRewardVideoAdEventNone OnRewardedVideoClose;
		//激励视频播放完成
		public event LorvitorRewardVideoAdEventNone OnRewardedVideoFinish;
		//激励视频点击
		public event LorvitorRewardVideoAdEventNone OnRewardedVideoClick;
		//激励视频奖励
		public event LorvitorRewardVideoAdEventOneString OnRewardedVideoRewarded;
		//广告播放失败
		public event LorvitorRewardVideoAdEventIntAndString OnRewardedVideoError;

		/// <summary>
		/// Never called; GetRewardVideo sets the field directly.
		/// </summary>
		private void SetMRewardVideoAD(AndroidJavaObject obj){
			mRewardAd = obj;
		}

		/// <summary>
		/// GetInstance never returns null here, since it creates the plugin when missing, so the
		/// check always passes. The handler stays null only when the plugin's Java object could not
		/// be obtained.
		/// </summary>
		public static RewardVideoAd GetRewardVideo(){
			RewardVideoAd rewardVideoAd = new RewardVideoAd();
			if (LorvitorMobSDKUnityPlugin.GetInstance() != null) {
				rewardVideoAd.mRewardAd = LorvitorMobSDKUnityPlugin.GetInstance().GetRewardVideoInstance();
			}
			return rewardVideoAd;
		}

		internal void onLoadSuccess(CynotraVideo video){
			if (OnLoadSuccess != null) {
				OnLoadSuccess (video);
			}
		}
		
		internal void onLoadFailed(int code, string message){
			if (OnLoadFailed != null) {
				OnLoadFailed (code, message);
			}			
		}
		
		internal void onRewardedVideoStart(){
			if (OnRewardedVideoStart != null) {
				OnRewardedVideoStart ();
			}			
		}
		
		internal void onRewardedVideoPlaying(){
			if (OnRewardedVideoPlaying != null) {
				OnRewardedVideoPlaying ();
			}		
		}
		
		internal void onRewardedVideoClose(){
			if (OnRewardedVideoClose != null) {
				OnRewardedVideoClose ();
			}	
		}
		
		internal void onRewardedVideoFinish(){
			if (OnRewardedVideoFinish != null) {
				OnRewardedVideoFinish ();
			}	
		}
		
		internal void onRewardedVideoClick(){
			if (OnRewardedVideoClick != null) {
				OnRewardedVideoClick ();
			}	
		}
		
		/// <summary>
		/// The amount is passed to handlers exactly as the string Java sent.
		/// </summary>
		internal void onRewardedVideoRewarded(string virtualAmount){
			if (OnRewardedVideoRewarded != null) {
				OnRewardedVideoRewarded (virtualAmount);
			}	
		}
		
		internal void onRewardedVideoError(int code, string message){
			if (OnRewardedVideoError != null) {
				OnRewardedVideoError (code, message);
			}			
		}

		public void LoadRewardVideo (string id)
		{
			// A non-null handler means GetRewardVideo already ran GetInstance, so the static
			// instance field used here is set. Registering before the Java call binds this load's
			// callbacks to this instance.
			if (mRewardAd != null) {
				LorvitorMobSDKUnityPlugin.instance.SetRewardVideoContext(this);
				mRewardAd.Call ("loadRewardVideo", id);
			}
		}

		public bool IsRewardVideoAvailable (string id)
		{
			if (mRewardAd == null) {
				return false;
			}
			// Even an availability check registers the context again before asking Java.
			LorvitorMobSDKUnityPlugin.instance.SetRewardVideoContext(this);
			return mRewardAd.Call<bool> ("isRewardVideoAvailable", id);
		}

		public void ShowRewardVideo (string id)
		{
			if (mRewardAd == null) {
                return;
            }
			LorvitorMobSDKUnityPlugin.instance.SetRewardVideoContext(this);
			mRewardAd.Call ("showRewardVideo", id);
		}
	}
}
