using UnityEngine;


/// <summary>
/// To control specified music 
/// </summary>


public class MusicController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Music plays when the key is unset or "ON"; any other stored value disables the
        // AudioSource.
        if (PlayerPrefs.GetString("MusicStatus") == "ON" || PlayerPrefs.GetString("MusicStatus") == "")
        {
            GetComponent<AudioSource>().enabled = true;
            
        }
        else
        {
            GetComponent<AudioSource>().enabled = false;

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
