// Stand-in for the ad network's native side: the interstitial entity com.valtemex.sdk.export.entity.CynotraInterstitial.
namespace com.valtemex.sdk.export.entity
{
    public class CynotraInterstitial
    {
        private readonly string adId;

        internal CynotraInterstitial(string adId)
        {
            this.adId = adId;
        }

        public string getAdId() { return adId; }
    }
}
