/*
 * Wraps one native template ad. The constructor builds the client and attaches handlers that
 * re-raise its four callbacks as this object's events, and Load, Show and Hide pass straight
 * through to it. No platform switch picks the client, so the Android type is built on every
 * platform.
 */
using System;
using UnityEngine;

namespace BeldeRio
{
   public delegate void LorvitorNativeEventandCynotra(LorvitorEvent lorvitorEvent,CynotraNative cynotraNative);
   public delegate void LorvitorNativeEventNone();
   public delegate void LorvitorNativeEventIntAndString(int n , string s);
   public class LorvitorNativeAd 
   {
   		private ILorvitorNative client;
   		public LorvitorNativeAd(String adUnitID , int templateType ,int x , int y , int width)
   		{
   			// Each wrapper constructs its own client from the unit ID, template type and position,
   			// so its handlers belong to this instance alone.
   			client =  new BeldeRio.Android.NativeAd (adUnitID, templateType , x , y ,width);
   			if (client != null) {
   				// Each handler reads the event only when the callback fires, so subscribers added
   				// after construction are still reached, and it skips events that have no
   				// subscribers.
   				client.OnTemplateClick +=delegate() {
   					if(OnTemplateClick != null)
   					{
   						OnTemplateClick();	
   					}
   				};
   				client.OnRequestFinish += delegate(LorvitorEvent lorvitorEvent, CynotraNative cynotraNative) {
   					if(OnRequestFinish != null)
   					{
   						OnRequestFinish(lorvitorEvent,cynotraNative);	
   					}
   				};
   				client.OnTemplateError += delegate(int n, string s) {
   					if(OnTemplateError != null)
   					{
   						OnTemplateError(n,s);	
   					}
   				};
   				client.OnTemplateImpression +=delegate() {
   					if(OnTemplateImpression != null)
   					{
   						OnTemplateImpression();	
   					}
   				};
   			}
   		}
   		public event LorvitorNativeEventNone OnTemplateImpression;
   		public event LorvitorNativeEventNone OnTemplateClick;
   		public event LorvitorNativeEventIntAndString OnTemplateError ;
   		public event LorvitorNativeEventandCynotra OnRequestFinish;
   		public void LoadNativeAd()
   		{
   			if (client != null) {
   				client.LoadNativeAd ();
   			}
   		}
   		public void ShowNativeAd()
   		{
   			if (client != null) {
   				client.ShowNativeAd ();
   			}
   		}
	
		public void HideNativeAd()
		{
   			if (client != null) {
   				client.HideNativeAd ();
   			}
   		}
	
	
   }
}
