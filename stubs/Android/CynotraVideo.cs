// Stand-in for the ad network's native side: the reward video entity com.valtemex.sdk.export.entity.CynotraVideo.
namespace com.valtemex.sdk.export.entity
{
    public class CynotraVideo
    {
        private string adId;
        private string placementId;
        private string localCacheUrl;
        private string title;
        private string iconImg;
        private string iconWidth;
        private string iconHeight;
        private string linkUrl;
        private string videoTime;
        private string videoWidth;
        private string videoHeight;
        private string videoUrl;

        public CynotraVideo()
        {
        }

        public string getAdId() { return adId; }
        public void setAdId(string value) { adId = value; }

        public string getPlacementId() { return placementId; }
        public void setPlacementId(string value) { placementId = value; }

        public string getLocalCacheUrl() { return localCacheUrl; }
        public void setLocalCacheUrl(string value) { localCacheUrl = value; }

        public string getTitle() { return title; }
        public void setTitle(string value) { title = value; }

        public string getIconImg() { return iconImg; }
        public void setIconImg(string value) { iconImg = value; }

        public string getIconWidth() { return iconWidth; }
        public void setIconWidth(string value) { iconWidth = value; }

        public string getIconHeight() { return iconHeight; }
        public void setIconHeight(string value) { iconHeight = value; }

        public string getLinkUrl() { return linkUrl; }
        public void setLinkUrl(string value) { linkUrl = value; }

        public string getVideoTime() { return videoTime; }
        public void setVideoTime(string value) { videoTime = value; }

        public string getVideoWidth() { return videoWidth; }
        public void setVideoWidth(string value) { videoWidth = value; }

        public string getVideoHeight() { return videoHeight; }
        public void setVideoHeight(string value) { videoHeight = value; }

        public string getVideoUrl() { return videoUrl; }
        public void setVideoUrl(string value) { videoUrl = value; }
    }
}
