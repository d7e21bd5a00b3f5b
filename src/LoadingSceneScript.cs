/*
 * Loading screen: resets time to normal speed, shows a top banner, tries an interstitial after 1
 * second, then sets UIhandler.fromLoadingScene and loads scene 0 after 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSceneScript : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        Time.timeScale = 1;
        Invoke("ShowAD", 1);
        Invoke("LoadLevel", 4);
        AdsManager.ShowBannerAdTop ();
    }

    void ShowAD ()
    {
        if (!AdsManager.ShowUnityInterstitalAd ()) {
            AdsManager.ShowInterstitialAd ();
        }
    }

    void LoadLevel()
    {
        UIhandler.fromLoadingScene = true;
        SceneManager.LoadScene(0);
    }
}
