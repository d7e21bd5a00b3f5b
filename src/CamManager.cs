using UnityEngine;

public class CamManager : MonoBehaviour
{
    public GameObject mainCamera;
    public GameObject FrontCamera;
    int i;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeCameraButton()
    {
        // i starts at 0, so the first press shows the front camera; each later press swaps back.
        switch (i)
        {
            case 0:
                mainCamera.SetActive(false);
                FrontCamera.SetActive(true);
                i = 1;
                break;
            case 1:
                mainCamera.SetActive(true);
                FrontCamera.SetActive(false);
                i = 0;
                break;
        }
    }

}
