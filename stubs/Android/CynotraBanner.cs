// Stand-in for the ad network's native side: the banner entity com.valtemex.sdk.export.entity.CynotraBanner.
namespace com.valtemex.sdk.export.entity
{
    public class CynotraBanner
    {
        private readonly string placementId;
        private readonly string adId;

        internal CynotraBanner(string placementId, string adId)
        {
            this.placementId = placementId;
            this.adId = adId;
        }

        public string getPlacementId() { return placementId; }

        public string getAdId() { return adId; }
    }
}
