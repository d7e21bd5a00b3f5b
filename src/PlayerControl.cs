/*
 * Moves the player's swimmer at maxSpeed while the meter needle's local x is strictly between -40
 * and 50, and at minSpeed otherwise. After a timed dive it flips direction at the StartingPoint
 * and EndingPoint triggers: a 1.9 second turn, then the forward and backward models swap and the
 * swim sound is retuned. In practice mode, the second touch of StartingPoint freezes time, mutes
 * audio and shows the practice end panel.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	public GameObject meterHandlerButton;
	public GameObject needle;
	public GameObject playerForward;
	public GameObject playerBackward;
	GameObject currentPlayer;
	string currentState;

	public float maxSpeed;
	public float minSpeed;
	public AudioClip diveSound;
	public AudioClip diveBack;
	public GameObject swimAudioSource;
	/// <summary>
	/// Practice touches of StartingPoint: the first sets this to 1, the next ends the session.
	/// </summary>
	int practiceModeCount;
	public GameObject[] splashEffect;
	public GameObject swimSplashes;
	public GameObject swimSplashes2;

	void Start ()
	{
		AudioListener.volume = 1;
		currentPlayer = playerForward;
		StartGame ();
	}

	void Update ()
	{
		// Speeds are steps of a frame at 60 frames a second, scaled to this frame's time.
		if (Time.timeScale != 0) {
			if (currentState == "Forward") {
				// Both bounds are exclusive, so x of exactly 50 or -40 gives minSpeed.
				if (needle.transform.localPosition.x < 50 && needle.transform.localPosition.x > -40) {
					transform.Translate (0, 0, maxSpeed * 60 * Time.deltaTime);
				} else {
					transform.Translate (0, 0, minSpeed * 60 * Time.deltaTime);
				}
			} else if (currentState == "Backward") {
				if (needle.transform.localPosition.x < 50 && needle.transform.localPosition.x > -40) {
					transform.Translate (0, 0, -maxSpeed * 60 * Time.deltaTime);
				} else {
					transform.Translate (0, 0, -minSpeed * 60 * Time.deltaTime);
				}
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.name == "EndingPoint") {
			currentState = "Stopped";
			Invoke ("StartFromEndingPoint", 1.9f);
			currentPlayer.GetComponent<Animation> ().Play ("TURNING BACK");
			// The swim sound plays at pitch 3 during the turn; the StartFrom methods set it back
			// to 1.
			swimAudioSource.GetComponent<AudioSource> ().volume = 0.2f;
			swimAudioSource.GetComponent<AudioSource> ().pitch = 3;
		}
		if (other.gameObject.name == "StartingPoint") {
			swimAudioSource.GetComponent<AudioSource> ().volume = 0.2f;
			swimAudioSource.GetComponent<AudioSource> ().pitch = 3;
			currentState = "Stopped";
			Invoke ("StartFromStartingPoint", 1.9f);
			currentPlayer.GetComponent<Animation> ().Play ("TURNING BACK");

			if (UIhandler.modeSelected == "practice") { 
				if (practiceModeCount == 0) { 
					practiceModeCount = 1;
				} else {
					Time.timeScale = 0;
					AudioListener.volume = 0;
					// GameObject.Find only sees active objects, so an active object named
					// UIManager with a UIManager component must exist.
					GameObject.Find ("UIManager").GetComponent<UIManager> ().practiceEndPanel.SetActive (true);
				}
			}

		}
	}

	void PlayDiveSound ()
	{
		print ("here");
		GetComponent<AudioSource> ().PlayOneShot (diveSound);
		swimSplashes2.SetActive (true);


		if (splashEffect.Length > 0) {
			for (int i = 0; i < splashEffect.Length; i++) {
				splashEffect [i].SetActive (true);
				print ("here");
			}
		}
	}


	void ShowSplashEffect ()
	{
		for (int i = 0; i < splashEffect.Length; i++) {
			splashEffect [i].SetActive (true);
		}
	}

	void StartGame ()
	{
		currentPlayer.GetComponent<Animation> ().Play ("Run To Dive");
		Invoke ("StartMoving", 0.95f);
		// The dive sound at 0.6 seconds comes before movement starts at 0.95 seconds.
		Invoke ("PlayDiveSound", 0.6f);
	}

	/// <summary>
	/// swimSplashes2 is already on from PlayDiveSound; this adds swimSplashes and the swim audio
	/// object.
	/// </summary>
	void StartMoving ()
	{
		swimSplashes.SetActive (true);
		swimAudioSource.SetActive (true);
		currentState = "Forward";
		currentPlayer.transform.parent = gameObject.transform;
		currentPlayer.transform.position = playerBackward.transform.position;
		currentPlayer.GetComponent<Animation> ().Play ("swiming loop");
	}

	void StartFromEndingPoint ()
	{
		swimAudioSource.GetComponent<AudioSource> ().volume = 0.2f;
		swimAudioSource.GetComponent<AudioSource> ().pitch = 1;
		currentState = "Backward";
		playerForward.SetActive (false);
		playerBackward.SetActive (true);
		currentPlayer = playerBackward;
		currentPlayer.GetComponent<Animation> ().Play ("swiming loop");
	}
	void StartFromStartingPoint ()
	{
		swimAudioSource.GetComponent<AudioSource> ().volume = 0.2f;
		swimAudioSource.GetComponent<AudioSource> ().pitch = 1;
		currentState = "Forward";
		playerForward.SetActive (true);
		playerBackward.SetActive (false);
		currentPlayer = playerForward;
		currentPlayer.GetComponent<Animation> ().Play ("swiming loop");
	}
}
