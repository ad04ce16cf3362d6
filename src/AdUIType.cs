/// <summary>
/// The ad demo's panels.
/// </summary>
public enum AdUIType
{
    MAIN,
    BANNER,
    INTERSTITIAL,
    REWARDVIDEO,
    NATIVE
}
