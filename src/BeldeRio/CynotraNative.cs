/*
 * Carries native ad content as plain fields with get and set method pairs, on top of the inherited
 * ad id. No setter validates its input, so any string field may be null, and rating stays 0 until
 * setRating is called.
 */
using System;


namespace BeldeRio
{
    public class CynotraNative : AdBase
    {
        string placementId;
        string title;
        string imageUrl;
        String linkUrl;
        string iconUrl;
        string desc;
        float rating;

        public CynotraNative() : base() { }
        public String getDesc()
        {
            return this.desc;
        }

        public void setDesc(String value)
        {
            this.desc = value;
        }

        public float getRating()
        {
            return this.rating;
        }

        public void setRating(float value)
        {
            this.rating = value;
        }

        public String getIconUrl()
        {
            return this.iconUrl;
        }

        public void setIconUrl(String value)
        {
            this.iconUrl = value;
        }

        public String getPlacementId()
        {
            return this.placementId;
        }

        public void setPlacementId(String value)
        {
            this.placementId = value;
        }

        public String getTitle()
        {
            return this.title;
        }

        public void setTitle(String value)
        {
            this.title = value;
        }

        public String getImageUrl()
        {
            return this.imageUrl;
        }

        public void setImageUrl(String value)
        {
            this.imageUrl = value;
        }

        public String getLinkUrl()
        {
            return this.linkUrl;
        }

        public void setLinkUrl(String value)
        {
            this.linkUrl = value;
        }

        /// <summary>
        /// A plain method, not an override of object.ToString, so string concatenation and
        /// Debug.Log will not use it. Its output also leaves out iconUrl, desc and rating.
        /// </summary>
        public String toString()
        {
            return " CynotraNative [ placementId = " + this.placementId + ",title = " + this.title + ",imageUrl = " + this.imageUrl + ",linkUrl = " + this.linkUrl + " ]";
        }
    }

}
