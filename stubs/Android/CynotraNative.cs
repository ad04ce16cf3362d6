// Stand-in for the ad network's native side: the native ad entity com.valtemex.sdk.export.entity.CynotraNative.
namespace com.valtemex.sdk.export.entity
{
    public class CynotraNative
    {
        private string adId;
        private string placementId;
        private string title;
        private string desc;
        private string iconUrl;
        private string imageUrl;
        private string linkUrl;
        private float rating;

        public CynotraNative()
        {
        }

        public string getAdId() { return adId; }
        public void setAdId(string value) { adId = value; }

        public string getPlacementId() { return placementId; }
        public void setPlacementId(string value) { placementId = value; }

        public string getTitle() { return title; }
        public void setTitle(string value) { title = value; }

        public string getDesc() { return desc; }
        public void setDesc(string value) { desc = value; }

        public string getIconUrl() { return iconUrl; }
        public void setIconUrl(string value) { iconUrl = value; }

        public string getImageUrl() { return imageUrl; }
        public void setImageUrl(string value) { imageUrl = value; }

        public string getLinkUrl() { return linkUrl; }
        public void setLinkUrl(string value) { linkUrl = value; }

        public float getRating() { return rating; }
        public void setRating(float value) { rating = value; }
    }
}
