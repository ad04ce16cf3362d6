using System;
using UnityEngine;
namespace BeldeRio
{
   public delegate void LorvitorRewardVideoAdEventIntAndString(int errorCode, String errorMsg);
   public delegate void LorvitorRewardVideoAdEventOneCynotra(CynotraVideo cynotraVideo);
   public delegate void LorvitorRewardVideoAdEventNone();
   public delegate void LorvitorRewardVideoAdEventOneString(String name);

   /// <summary>
   /// Passes the Android reward video client's nine callbacks on as its own events. Without a
   /// client every call is a no-op.
   /// </summary>
   public class LorvitorRewardVideoAd 
   {
   		private ILorvitorRewardAd client;
   		/// <summary>
   		/// Leaves client null; only instances from GetLorvitorRewardVideoAd are connected.
   		/// </summary>
   		public LorvitorRewardVideoAd()
   		{
   			
   		}
   		public event LorvitorRewardVideoAdEventIntAndString OnLoadFailed;
   		public event LorvitorRewardVideoAdEventOneCynotra OnLoadSuccess ;
   		public event LorvitorRewardVideoAdEventNone OnRewardedVideoStart ;
   		public event LorvitorRewardVideoAdEventNone OnRewardedVideoPlaying ;
   		public event LorvitorRewardVideoAdEventNone OnRewardedVideoClose ;
   		public event LorvitorRewardVideoAdEventNone OnRewardedVideoFinish ;
   		public event LorvitorRewardVideoAdEventNone OnRewardedVideoClick ;
   		public event LorvitorRewardVideoAdEventOneString OnRewardedVideoRewarded;
   		public event LorvitorRewardVideoAdEventIntAndString OnRewardedVideoError ;
   		/// <summary>
   		/// Each call returns a new wrapper and adds another set of forwarding handlers to the
   		/// client obtained.
   		/// </summary>
   		public static LorvitorRewardVideoAd GetLorvitorRewardVideoAd()
   		{
   			LorvitorRewardVideoAd tmpRewardVideo = new LorvitorRewardVideoAd ();
#if UNITY_IOS
   			tmpRewardVideo.client = BeldeRio.iOS.RewardVideoAd.GetRewardVideo();
#else
   			tmpRewardVideo.client = BeldeRio.Android.RewardVideoAd.GetRewardVideo();
#endif
   			if (tmpRewardVideo.client != null) {
   				// Each handler looks up the wrapper's event when fired, so late subscribers are
   				// reached. It skips the event when nobody has subscribed, since raising an empty
   				// event throws.
   				tmpRewardVideo.client.OnLoadFailed += delegate(int n, string s) {
   					if(tmpRewardVideo.OnLoadFailed != null)
   					{
   						tmpRewardVideo.OnLoadFailed(n,s);	
   					}
   				};
   				tmpRewardVideo.client.OnLoadSuccess += delegate(CynotraVideo video) {
   					if(tmpRewardVideo.OnLoadSuccess != null)
   					{
   						tmpRewardVideo.OnLoadSuccess(video);	
   					}
   				};
   				tmpRewardVideo.client.OnRewardedVideoClick +=delegate() {
   					if(tmpRewardVideo.OnRewardedVideoClick != null)
   					{
   						tmpRewardVideo.OnRewardedVideoClick();	
   					}
   				};
   				tmpRewardVideo.client.OnRewardedVideoClose +=delegate() {
   					if(tmpRewardVideo.OnRewardedVideoClose != null)
   					{
   						tmpRewardVideo.OnRewardedVideoClose();	
   					}
   				};
   				tmpRewardVideo.client.OnRewardedVideoError +=delegate(int n, string s) {
   					if(tmpRewardVideo.OnRewardedVideoError != null)
   					{
   						tmpRewardVideo.OnRewardedVideoError(n,s);	
   					}
   				};
   				tmpRewardVideo.client.OnRewardedVideoFinish +=delegate() {
   					if(tmpRewardVideo.OnRewardedVideoFinish != null)
   					{
   						tmpRewardVideo.OnRewardedVideoFinish();	
   					}
   				};
   				tmpRewardVideo.client.OnRewardedVideoPlaying +=delegate() {
   					if(tmpRewardVideo.OnRewardedVideoPlaying != null)
   					{
   						tmpRewardVideo.OnRewardedVideoPlaying();	
   					}
   				};
   				// The reward string is forwarded unchanged; this wrapper neither checks nor
   				// records it.
   				tmpRewardVideo.client.OnRewardedVideoRewarded +=delegate(string s) {
   					if(tmpRewardVideo.OnRewardedVideoRewarded != null)
   					{
   						tmpRewardVideo.OnRewardedVideoRewarded(s);	
   					}
   				};
   				tmpRewardVideo.client.OnRewardedVideoStart +=delegate() {
   					if(tmpRewardVideo.OnRewardedVideoStart != null)
   					{
   						tmpRewardVideo.OnRewardedVideoStart();	
   					}
   				};
   			}
   			return tmpRewardVideo;
   		}
   		public void LoadRewardVideo(String placementID)
   		{
   			if (client != null) {
   				client.LoadRewardVideo (placementID);

   			} 
   		}
   		public bool IsRewardVideoAvailable(String placementID)
   		{
   			if (client != null) {
   				return client.IsRewardVideoAvailable (placementID);

   			} else {
   				// Reports false without a client, so a check before ShowRewardVideo keeps the show
   				// from being attempted.
   				return false;
   			}
   		}
   		public void ShowRewardVideo(String placementID)
   		{
   			if (client != null) {
   				client.ShowRewardVideo (placementID);
   			} 
   		}

   }
}
