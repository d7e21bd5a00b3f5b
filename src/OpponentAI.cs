/*
 * Plays a dive; on first touching an object tagged waterPlane it switches to swimming, drops 1.5
 * units and detaches, then moves 0.005 forward per frame.
 */
using UnityEngine;

public class OpponentAI : MonoBehaviour
{
	bool startSwim;

	void Start ()
	{
		GetComponent<Animation> ().Play ("Run To Dive");
	}

	void LateUpdate ()
	{
		if (startSwim) {
			transform.Translate (0, 0, 0.005f);
		}
	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "waterPlane" && startSwim == false) {
			GetComponent<Animation> ().Play ("swiming loop");
			transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y - 1.5f, transform.localPosition.z);
			transform.parent = null;
			startSwim = true;
		}
	}
}
