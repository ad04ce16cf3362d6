/*
 * Adds nothing to AdBase; interstitial callbacks read only its ad id.
 */
namespace BeldeRio
{
    public class CynotraInterstitial : AdBase
    {
        public CynotraInterstitial() : base() { }
    }
}
