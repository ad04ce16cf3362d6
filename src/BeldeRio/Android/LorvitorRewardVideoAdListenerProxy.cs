/*
 * Implements the Java reward video listener whose class name comes from Utils. It forwards each of
 * its nine callbacks to the RewardVideoAd it wraps and does nothing when that is null. Load
 * success converts the Java video into a CynotraVideo first.
 */
using System;
using UnityEngine;

namespace BeldeRio.Android
{
	public class LorvitorRewardVideoAdListenerProxy : AndroidJavaProxy
	{
		private RewardVideoAd ad;

		public LorvitorRewardVideoAdListenerProxy(RewardVideoAd rAd) :
		base(Utils.LorvitorRewardVideoListener) {
			ad = rAd;
		}

		private void onLoadSuccess(AndroidJavaObject javaVideo){
			if (ad != null) {
				CynotraVideo video = Utils.GetCynotraVideo(javaVideo);
				ad.onLoadSuccess(video);
			}
		}

		private void onLoadFailed(int code, String message){
			if (ad != null) {
				ad.onLoadFailed(code, message);
			}
		}

		private void onRewardedVideoStart(){
			if (ad != null) {
				ad.onRewardedVideoStart();
			}
		}

		private void onRewardedVideoPlaying(){
			if (ad != null) {
				ad.onRewardedVideoPlaying();
			}
		}

		private void onRewardedVideoClose(){
			if (ad != null) {
				ad.onRewardedVideoClose();
			}
		}

		private void onRewardedVideoFinish(){
			if (ad != null) {
				ad.onRewardedVideoFinish();
			}
		}

		private void onRewardedVideoClick(){
			if (ad != null) {
				ad.onRewardedVideoClick();
			}
		}

		/// <summary>
		/// The amount arrives as a string and is passed on unparsed, so any numeric conversion is
		/// up to the handlers.
		/// </summary>
		private void onRewardedVideoRewarded(String virtualAmount){
			if (ad != null) {
				ad.onRewardedVideoRewarded(virtualAmount);
			}
		}

		private void onRewardedVideoError(int code, String message){
			if (ad != null) {
				ad.onRewardedVideoError(code, message);
			}
		}
	}
}
