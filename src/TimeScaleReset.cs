using UnityEngine;


public class TimeScaleReset : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale persists across scene loads, so this resets it to normal speed.
        Time.timeScale=1;
    }

    void Update()
    {
        
    }
}
