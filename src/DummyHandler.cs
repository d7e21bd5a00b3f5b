using UnityEngine;

public class DummyHandler : MonoBehaviour
{

	public GameObject dummyCam;

	// Start is called before the first frame update
	void Start()
    {
		GetComponent<Animation>().Play("Walk");
		// After three seconds of walking, the victory animation and camera animator start.
		Invoke("win", 3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	void win()
	{
		GetComponent<Animation>().Play("Victory");

		dummyCam.GetComponent<Animator>().enabled = true;
	}
}
