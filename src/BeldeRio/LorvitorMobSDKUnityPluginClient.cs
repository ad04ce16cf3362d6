using System;
using UnityEngine;
using BeldeRio.Android;
namespace BeldeRio
{
	public delegate void LorvitorEventNone();
	public delegate void LorvitorEventAndValue(LorvitorEvent  e);
	public delegate void LorvitorEventArray(AdBase[] ads ,LorvitorEvent e);
	public delegate void LorvitorEventFail(System.String s);
	public delegate void LorvitorEventStart(System.String username);
	public class LorvitorMobSDKUnityPluginClient 
	{
		private static LorvitorMobSDKUnityPluginClient instance;

		public LorvitorMobSDKUnityPluginClient ()
		{
		}
		/// <summary>
		/// Creates the instance on first call and returns the same one afterwards.
		/// </summary>
		public static LorvitorMobSDKUnityPluginClient GetLorvitorMobSDKUnityPluginClient(){
			if(instance == null)
			{
				instance = new LorvitorMobSDKUnityPluginClient ();
			}
			return instance;
		}

		/// <summary>
		/// This class keeps nothing itself; each method passes straight to the plugin's own
		/// instance.
		/// </summary>
		public void SetDebug(bool debug)
		{
#if UNITY_IOS
			BeldeRio.iOS.LorvitorMobSDKUnityPlugin.GetInstance ().SetDebug (debug);
#else
			LorvitorMobSDKUnityPlugin.GetInstance ().SetDebug (debug);
#endif
		}
		public void Init(String apiToken , String appKey)
		{
#if UNITY_IOS
			BeldeRio.iOS.LorvitorMobSDKUnityPlugin.GetInstance ().Init (apiToken, appKey);
#else
			LorvitorMobSDKUnityPlugin.GetInstance ().Init (apiToken, appKey);
#endif
		}
		public int GetHeight()
		{
			return LorvitorMobSDKUnityPlugin.GetInstance ().GetHeight();
		}

		public int GetWidth()
		{
			return LorvitorMobSDKUnityPlugin.GetInstance ().GetWidth();
		}
		public int GetCalculatedHeight()
		{
			return LorvitorMobSDKUnityPlugin.GetInstance ().GetCalculatedHeight();
		}
	}
}
