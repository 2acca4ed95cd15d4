// Stand-in for the ad SDKs and the game's ad layer (AdmobAds, AdsCallingScript) that calls them:
// no ad network is reached; each call writes a line naming the ad it stands for.
using UnityEngine;

namespace UnityEngine.Advertisements
{
}

public class AdmobAds : MonoBehaviour
{
    public void ShowBanner()
    {
        Debug.Log("Ad: banner");
    }
}

public class AdsCallingScript : MonoBehaviour
{
    public void AdmobCall()
    {
        Debug.Log("Ad: AdMob interstitial");
    }

    public void VungleCall()
    {
        Debug.Log("Ad: Vungle");
    }

    public void UnityCall()
    {
        Debug.Log("Ad: Unity");
    }
}
