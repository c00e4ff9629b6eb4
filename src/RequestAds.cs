/*
 * Publishes itself in Awake as the shared instance, so ad calls can go through
 * RequestAds.instance.
 */
using UnityEngine;

public class RequestAds : MonoBehaviour
{
    public static RequestAds instance;

    void Awake()
    {
        instance = this;
    }

    public void RequestInterstitial()
    {
    }

    public void ShowInterstitial()
    {
    }

    public void CleanupInterstitial()
    {
    }

    public void RequestBanner()
    {
    }

    public void HideBanner()
    {
    }

    public void CleanupBanner()
    {
    }
}
