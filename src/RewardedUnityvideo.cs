/*
 * Unlocks the nation named in UIhandler.lockNationSelected after a rewarded video. It asks
 * AdsManager for a Unity ad and calls its other rewarded ad when that call returns false. It then
 * checks AdsManager's completion flag, and either stores the unlock in PlayerPrefs and calls
 * UIhandler.WatchVideoCrossButton, or calls NoVideoAvailble.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// To show unity video ads
/// </summary>

public class RewardedUnityvideo : MonoBehaviour
{

    public GameObject uiManager;

    public void ShowRewardedUnityADS()
    {
        if (!AdsManager.ShowUnityRewardedAd())
        {
            AdsManager.ShowRewardedAd();
        }

        // The flag is read right after the show calls return, so the unlock depends on its value
        // at that moment.
        if (AdsManager.isRewardAdCompleted)
        {

            // A nation name not listed here writes no key, but WatchVideoCrossButton is still
            // called below.
            switch (UIhandler.lockNationSelected)
            {
                case "China":
                    PlayerPrefs.SetString("ChinaLockStatus", "UnLocked");
                    break;
                case "India":
                    PlayerPrefs.SetString("IndiaLockStatus", "UnLocked");
                    break;
                case "Pakistan":
                    PlayerPrefs.SetString("PakistanLockStatus", "UnLocked");
                    break;
                case "Korean":
                    PlayerPrefs.SetString("KoreanLockStatus", "UnLocked");
                    break;
                case "France":
                    PlayerPrefs.SetString("FranceLockStatus", "UnLocked");
                    break;
                case "USA":
                    PlayerPrefs.SetString("USALockStatus", "UnLocked");
                    break;
            }
            uiManager.GetComponent<UIhandler>().WatchVideoCrossButton();
            
        }
        else
        {
            uiManager.GetComponent<UIhandler>().NoVideoAvailble();
            Debug.Log("UnityAD Failed to Fetch");
        }
    }
}
