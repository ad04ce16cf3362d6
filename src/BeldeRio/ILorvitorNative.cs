namespace BeldeRio
{
    /// <summary>
    /// What the native template ad client offers to LorvitorNativeAd.
    /// </summary>
    public interface ILorvitorNative
    {
        event LorvitorNativeEventNone OnTemplateImpression;
        event LorvitorNativeEventNone OnTemplateClick;
        event LorvitorNativeEventIntAndString OnTemplateError;
        event LorvitorNativeEventandCynotra OnRequestFinish;

        void LoadNativeAd();
        void ShowNativeAd();
        void HideNativeAd();
    }
}
