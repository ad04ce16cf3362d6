// Stand-in for the ad network's native side: the request result entity com.valtemex.sdk.export.entity.CynotraEvent (native onRequestFinish).
namespace com.valtemex.sdk.export.entity
{
    public class CynotraEvent
    {
        private readonly string adId;
        private readonly int code;
        private readonly string message;

        internal CynotraEvent(string adId, int code, string message)
        {
            this.adId = adId;
            this.code = code;
            this.message = message;
        }

        public string getAdId() { return adId; }

        public int getCode() { return code; }

        public string getMessage() { return message; }
    }
}
