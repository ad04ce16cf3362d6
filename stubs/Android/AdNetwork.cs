// Stand-in for the ad network's native side: shared helpers (log lines, fill switches, ad ids, calls back into a C# listener proxy).
using System;
using UnityEngine;

namespace com.talsator.talsatorunityplugin
{
    internal static class AdNetwork
    {
        /// <summary>The network's code for a request that got no ad (CynotraStatus.STATUS_GET_AD_FAILED).</summary>
        internal const int NoFillCode = 2005;
        internal const string NoFillMessage = "no fill";

        private static int adCount;

        internal static void Log(string what)
        {
            Debug.Log("[AdNetwork] " + what);
        }

        /// <summary>ADS_NO_FILL=1 makes every load fail.</summary>
        internal static bool NoFill()
        {
            return Environment.GetEnvironmentVariable("ADS_NO_FILL") == "1";
        }

        /// <summary>ADS_CLOSE_EARLY=1 makes the viewer close a reward video right after it starts.</summary>
        internal static bool CloseEarly()
        {
            return Environment.GetEnvironmentVariable("ADS_CLOSE_EARLY") == "1";
        }

        /// <summary>Logs a load that got no ad, then tells the listener through its failure method.</summary>
        internal static void LoadFailed(AndroidJavaProxy listener, string what, string id, string method)
        {
            Log(what + " load failed " + id + ": " + NoFillCode + " " + NoFillMessage);
            Callback(listener, method, NoFillCode, NoFillMessage);
        }

        /// <summary>A new id for each ad the network serves.</summary>
        internal static string NextAdId()
        {
            adCount++;
            return "cynotra-" + adCount;
        }

        /// <summary>Calls the listener proxy's method, as Java calls an interface method; no listener, no call.</summary>
        internal static object Callback(AndroidJavaProxy listener, string method, params object[] args)
        {
            if (listener == null)
                return null;
            return listener.Invoke(method, args);
        }

        internal static string AskString(AndroidJavaProxy listener, string method)
        {
            object answer = Callback(listener, method);
            return answer == null ? null : answer.ToString();
        }

        internal static int AskInt(AndroidJavaProxy listener, string method)
        {
            object answer = Callback(listener, method);
            return answer == null ? 0 : Convert.ToInt32(answer);
        }
    }
}
