/*
 * Drives an opponent swimmer up and down the lane. After the dive it swims forward; each
 * StartingPoint or EndingPoint trigger stops it and plays a turn, then 1.9 seconds later sends it
 * the other way with the matching model active. Speed is the static maxSpeed per tournament stage,
 * or practiceModeSpeed in practice and carrer. Once SwimingPositionManager reports the race length
 * covered, it stops moving and plays a treading animation 2 seconds later.
 */
using UnityEngine;


public class OpponentControl : MonoBehaviour
{

	public GameObject playerForward;
	public GameObject playerBackward;
	GameObject currentPlayer;
	string currentState;
	/// <summary>
	/// Shared by every opponent and kept across scenes; only tournament mode reads it.
	/// </summary>
	public static float maxSpeed = 0;

	float maxSpeedInPracticeMode;
	public float practiceModeSpeed;
	public float totalDistance ;
	public GameObject swimSplashes;
	public GameObject swimSplashes2;

    /// <summary>
    /// Starts true so no finish animation is queued early. ChangeRaceStatBool clears it 5 seconds
    /// after Start, and the first frame past the finish sets it back, so PlayAnimation is queued
    /// once.
    /// </summary>
    public bool finisLineCrossed = true;

	void Awake ()
	{
		currentState = "Stopped";
		currentPlayer = playerForward;

		StartGame ();
		 if (UIhandler.modeSelected == "tournament")
		{
			// A stage matching none of these leaves maxSpeed at its previous value.
			switch (PlayerPrefs.GetString("tournament_Stage")) {
			case "QuarterFinal":
				maxSpeed = 0.0065f;
				break;
			case "SemiFinal":
				maxSpeed = 0.0066f;
				break;
			case "Final":
				maxSpeed = 0.0067f;
				break;
			}
		}else if(UIhandler.modeSelected == "practice" || UIhandler.modeSelected == "carrer")
		{
			maxSpeedInPracticeMode = practiceModeSpeed;
		}
	}

	void Start()
	{
		switch (UIhandler.modeSelected) {
		case "practice":
			totalDistance = 400;
			break;
		case "tournament":
			switch (PlayerPrefs.GetString ("tournament_Stage")) {
			case "QuarterFinal":
				totalDistance = 200;
				break;
			case "SemiFinal":
				totalDistance = 600;
				break;
			case "Final":
				totalDistance = 800;
				break;
			}
			break;
		case "carrer":
			// Start runs after the scene's Awake calls, so CarrerModeManager has already set this
			// level's length.
			totalDistance = CarrerModeManager.totalDistance;
			break;    
		}
		Invoke ("ChangeRaceStatBool", 5);
	}


	void LateUpdate ()
	{
		if (Time.timeScale != 0) {
			if (UIhandler.modeSelected == "tournament" || UIhandler.modeSelected == "carrer") {
				if (Time.timeScale != 0 && GetComponent<SwimingPositionManager>().totalDistanceCovered < totalDistance) {
					if (currentState == "Stopped") {
					} else if (currentState == "Forward") {
						if (UIhandler.modeSelected == "tournament") {
							transform.Translate (0, 0, maxSpeed * 60 * Time.deltaTime);
						} else {
							transform.Translate (0, 0, maxSpeedInPracticeMode * 60 * Time.deltaTime);
						}
					} else if (currentState == "Backward") {
						if (UIhandler.modeSelected == "tournament") {
							transform.Translate (0, 0, -maxSpeed * 60 * Time.deltaTime);
						} else {
							transform.Translate (0, 0, -maxSpeedInPracticeMode * 60 * Time.deltaTime);
						}
					}
				} else {
                    if (finisLineCrossed == false)
                    {
                        // Tournament and carrer share this finish path.
                        Invoke("PlayAnimation",2);
                        finisLineCrossed = true;
                    }

				}
			} else if (GetComponent<SwimingPositionManager>().totalDistanceCovered < totalDistance) {
				if (currentState == "Stopped") {
					print ("StopHonG");
				} else if (currentState == "Forward") {
					transform.Translate (0, 0, maxSpeedInPracticeMode * 60 * Time.deltaTime);
				} else if (currentState == "Backward") {
					transform.Translate (0, 0, -maxSpeedInPracticeMode * 60 * Time.deltaTime);
				}
			} else if (finisLineCrossed == false) {
				Invoke("PlayAnimation",2);
				finisLineCrossed = true;
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.name == "EndingPoint") {
			currentState = "Stopped";
			currentPlayer.GetComponent<Animation> ().Play ("TURNING BACK");
			// Triggers are matched by object name; the 1.9 second wait covers the turn animation.
			Invoke ("StartFromEndingPoint", 1.9f);
		}
		if (other.gameObject.name == "StartingPoint") {
			currentState = "Stopped";
			currentPlayer.GetComponent<Animation> ().Play ("TURNING BACK");
			Invoke ("StartFromStartingPoint", 1.9f);
		}
	}


	void StartGame ()
	{
		currentPlayer.GetComponent<Animation> ().Play ("Run To Dive");
		Invoke ("StartMoving", 0.95f);
	}

	/// <summary>
	/// Runs 0.95 seconds into the dive; the forward model is parented here and moved to the
	/// backward model's position so it follows this object's Translate.
	/// </summary>
	void StartMoving ()
	{
		swimSplashes2.SetActive (true);
		currentState = "Forward";
		currentPlayer.transform.parent = gameObject.transform;
		currentPlayer.transform.position = playerBackward.transform.position;
		currentPlayer.GetComponent<Animation> ().Play ("swiming loop");
	}

	void StartFromEndingPoint ()
	{
		currentState = "Backward";
		playerForward.SetActive (false);
		playerBackward.SetActive (true);
		currentPlayer = playerBackward;
		currentPlayer.GetComponent<Animation> ().Play ("swiming loop");
	}
	void StartFromStartingPoint ()
	{
		currentState = "Forward";
		playerForward.SetActive (true);
		playerBackward.SetActive (false);
		currentPlayer = playerForward;
		currentPlayer.GetComponent<Animation> ().Play ("swiming loop");
	}

    void ChangeRaceStatBool()
    {
        finisLineCrossed = false;
    }

    void PlayAnimation()
    {
        playerForward.GetComponent<Animation>().Play("Treading Water");
        swimSplashes.SetActive(false);
        swimSplashes2.SetActive(false);
    }

}
