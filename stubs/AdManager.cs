// Stands in for the ad network: no ad is fetched; loading and showing an interstitial are printed.
using UnityEngine;

public class AdManager : MonoBehaviour {

    bool	m_loaded;

    public void LoadInterstitialIfNeeded()
    {
        if(!m_loaded)
        {
            m_loaded = true;
            Debug.Log("ad: interstitial loaded");
        }
    }

    public void ShowInterstitial()
    {
        if(m_loaded)
        {
            m_loaded = false;
            Debug.Log("ad: interstitial shown");
        }
    }
}
