/*
 * Base for ad result objects, holding an ad id string that is read and written through getAdId and
 * setAdId.
 */
using System;

namespace BeldeRio
{
    public class AdBase
    {
        private string adId;

        public AdBase()
        {

        }

        public String getAdId () {
            return this.adId;
        }

        public void setAdId(String s) {
            this.adId = s;
        }
    }
}
