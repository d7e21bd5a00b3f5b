using UnityEngine;

/// <summary>
/// Moves the power needle: it falls while the button is released and rises while it is held, faster
/// past 40.
/// </summary>
public class SwinMeterHandler : MonoBehaviour {

    public GameObject needle;
    public GameObject meterHandlerButton;

	void Start () {
		
	}
	
	void LateUpdate () {
        if (Time.timeScale != 0){
		    if (meterHandlerButton.GetComponent<UIinput>().pressing == false)
            {
                // Falling 4 per frame with a floor near -140. Example: from 40 the needle takes 45
                // frames to reach -140.
                if (needle.transform.localPosition.x > -140)
                {
                    needle.transform.Translate(-4, 0, 0);
                }
            }

            if (meterHandlerButton.GetComponent<UIinput>().pressing)
            {
                // It rises 2 per frame up to 40, then 5 per frame from 40 up to 140, which carries
                // it past the good zone edge at 50 in PlayerControl.
                if (needle.transform.localPosition.x < 40)
                {
                    needle.transform.Translate(2, 0, 0);
                }else if (needle.transform.localPosition.x >= 40)
                {
                    if (needle.transform.localPosition.x < 140)
                    {
                        needle.transform.Translate(5, 0, 0);
                    }
                }
            }
        }
	}
}
