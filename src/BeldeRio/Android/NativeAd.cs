/*
 * Describes a template native ad by id, template type, position and width. It loads the ad through
 * the plugin and keeps the last request result so it can be shown later. Loading hands a
 * LorvitorAdNativeListenerProxy to the plugin, and when Java reports the request finished,
 * onRequestFinish stores the event and ad data before raising OnRequestFinish. ShowNativeAd sends
 * the stored ad back to Java, and HideNativeAd hides by id.
 */
using System;
using UnityEngine;

namespace BeldeRio.Android
{
	public class NativeAd : ILorvitorNative
	{
		//广告位
		private string adID;
		
		//模板类型
		private int mType;

		//宽高坐标
		private int mPosX;
		private int mPosY;
		private int mWidth;
		
		//广告请求响应
		private LorvitorEvent curEvent;
		/// <summary>
		/// Both are overwritten by every onRequestFinish, failed ones included, so only the latest
		/// result can be shown.
		/// </summary>
		private CynotraNative curNative;

		public NativeAd (string adUnitID, int templateType, int x, int y, int width)
		{
			this.adID = adUnitID;
			this.mType = templateType;
			this.mPosX = x;
			this.mPosY = y;
			this.mWidth = width;
		}
		
		//请求都响应
		public event LorvitorNativeEventNone OnTemplateImpression;
		public event LorvitorNativeEventNone OnTemplateClick;
		public event LorvitorNativeEventIntAndString OnTemplateError;
		public event LorvitorNativeEventandCynotra OnRequestFinish;
		
		internal string getNativeID () {
			return this.adID;
		}
		
		internal int getTalsaTorTemplate () {
			return this.mType;
		}

		internal int getPoX () {
			return this.mPosX;
		}

		internal int getPoY () {
			return this.mPosY;
		}

		internal int getSizeWidth () {
			return this.mWidth;
		}
		
		internal void onTemplateImpression(){
			if (OnTemplateImpression != null) {
				OnTemplateImpression ();
			}
		}
		
		internal void onTemplateClick(){
			if (OnTemplateClick != null) {
				OnTemplateClick ();
			}
		}
		
		internal void onTemplateError(int code, string message){
			if (OnTemplateError != null) {
				OnTemplateError (code, message);
			}
		}
		
		internal void onRequestFinish(LorvitorEvent lorvitorEvent, CynotraNative cynotraNative){
			// Stored before handlers run, so a handler may call ShowNativeAd straight away.
			curEvent = lorvitorEvent;
            curNative = cynotraNative;
			if (OnRequestFinish != null) {
				OnRequestFinish (lorvitorEvent, cynotraNative);
            }
		}

		public void LoadNativeAd () {
			LorvitorAdNativeListenerProxy nativeProxy = new LorvitorAdNativeListenerProxy(this);
			if (LorvitorMobSDKUnityPlugin.GetInstance() != null) {
				LorvitorMobSDKUnityPlugin.GetInstance().LoadNativeAD(nativeProxy);
			}
		}

		public void ShowNativeAd () {
			// Showing needs a finished request whose code equals STATUS_OK plus non-null ad data;
			// otherwise nothing happens and no event is raised.
			if (curEvent != null && curEvent.getCode() == CynotraStatus.STATUS_OK) {
				if (curNative != null) {
					LorvitorAdNativeListenerProxy nativeProxy = new LorvitorAdNativeListenerProxy(this);
					if (LorvitorMobSDKUnityPlugin.GetInstance() != null) {
						// The ad data is rebuilt as a new Java object, ad id included.
						LorvitorMobSDKUnityPlugin.GetInstance().ShowNativeAD(nativeProxy, Utils.GetCynotraNativeJavaObject(curNative));
					}
				}
			}
		}

		public void HideNativeAd () {
			// A null or empty id skips the hide call entirely.
			if (adID != null && adID != String.Empty) {
				if (LorvitorMobSDKUnityPlugin.GetInstance() != null) {
					LorvitorMobSDKUnityPlugin.GetInstance().HideNativeAD(adID);
				}
			}
		}
	}
}
