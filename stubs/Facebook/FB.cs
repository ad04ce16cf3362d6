// Stand-in for the Facebook SDK for Unity: FB.Init, FB.IsInitialized and FB.ActivateApp, each printing what Facebook would record.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        private static bool isInitialized;

        public static bool IsInitialized
        {
            get { return isInitialized; }
        }

        /// <summary>
        /// Marks the SDK initialized, then calls onInitComplete.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null)
        {
            isInitialized = true;
            Debug.Log("[Facebook] Init");
            if (onInitComplete != null)
                onInitComplete();
        }

        /// <summary>
        /// Records an app activation; as in the SDK, it needs Init first.
        /// </summary>
        public static void ActivateApp()
        {
            if (!isInitialized)
                throw new NullReferenceException("Facebook object is not yet loaded.  Did you call FB.Init()?");
            Debug.Log("[Facebook] ActivateApp");
        }
    }
}
