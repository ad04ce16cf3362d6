/*
 * Extends AdBase with a placement id, which the banner load callbacks read through getPlacementId.
 */
using System;


namespace BeldeRio
{
    public class CynotraBanner : AdBase
    {
        string placementId;
        public CynotraBanner() : base() { }
        public String getPlacementId()
        {
            return this.placementId;
        }

        public void setPlacementId(String value)
        {
            this.placementId = value;
        }
    }
}
