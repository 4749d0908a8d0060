// Stand-in for the ad service, not the service: it logs each interstitial request to the player
// log and reaches no network.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowInterstitial()
    {
        Debug.Log("AdsManager: interstitial requested");
    }
}
