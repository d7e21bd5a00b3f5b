/*
 * Runs one career-mode race. Awake freezes time, fills the briefing and race length from
 * UIhandler.levelSelected, and recolours swimmers by UIhandler.nationality; TapHereButton then
 * unfreezes play. Each LateUpdate compares the player's SwimingPositionManager distance with every
 * opponent's to keep a running place. When the player reaches totalDistance, time freezes and
 * RaceEnd picks LevelCleared or LevelFailed from level and place. The static totalDistance is
 * shared with OpponentControl in carrer mode. The button handlers pause, resume, restart or leave,
 * restoring Time.timeScale and AudioListener.volume as they go.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarrerModeManager : MonoBehaviour
{
	[Header("GamePlay UI Panels")]
	public GameObject gamePlayPanel;
	public GameObject pausePanel;
	public GameObject completedPanel;
	public GameObject failedPanel;
	public GameObject descriptionPanel;

	[Header("Sounds Handler")]
	public GameObject musicController;
	public AudioSource ClickAudioScoure;

	[Header("Level Descriptor")]
	public Text lapdescText;
	public Text posDescText;
	public Text difficultyText;

	[Header("Positioning System")]
	public Text positionText;
	public Text totalDistanceText;
	public Text currentDistance;
	public GameObject player;
	public GameObject[] opponents;
	/// <summary>
	/// One flag per opponent, true while that opponent counts as ahead of the player. All six start
	/// true, matching the starting place of 7, and with six opponents position always equals 1 plus
	/// the number of true flags.
	/// </summary>
	bool[] opponentLogicBool = { true, true, true, true, true, true };

	/// <summary>
	/// Race length in meters for the chosen level. It is static, so OpponentControl.Start can copy
	/// it, and it keeps its value across scene loads.
	/// </summary>
	public static float totalDistance = 0;
	/// <summary>
	/// Player's current place out of 7, starting last behind all six opponents.
	/// </summary>
	int position = 7;
	[Header ("Skin Management")]
	public Material[] costumes;
	public GameObject[] playerBodyParts;
	public GameObject[] playerBackwardBodyParts;
	public GameObject[] opponent1BodyParts;
	public GameObject[] opponent2BodyParts;
	public GameObject[] opponent3BodyParts;
	public GameObject[] opponent4BodyParts;
	public GameObject[] opponent5BodyParts;
	public GameObject[] opponent6BodyParts;

	public GameObject[] opponent1BackwardBodyParts;
	public GameObject[] opponent2BackwardBodyParts;
	public GameObject[] opponent3BackwardBodyParts;
	public GameObject[] opponent4BackwardBodyParts;
	public GameObject[] opponent5BackwardBodyParts;
	public GameObject[] opponent6BackwardBodyParts;
	bool showADS;

	void Awake ()
	{
		// Time stays frozen behind the description panel until TapHereButton sets it back to 1.
		Time.timeScale = 0;
		positionText.text = "7/7";
		// Each level sets its length and the target place shown in posDescText, which is the worst
		// place RaceEnd still clears. A value outside 1 to 8 matches no case, so the labels keep
		// their scene text and totalDistance keeps its last value.
		switch (UIhandler.levelSelected) {
		case 1:
			lapdescText.text = "200 Meter";
			posDescText.text = "6th";
			difficultyText.text = "Easy";
			totalDistanceText.text = "200";
			totalDistance = 200;
			showADS = false;
			break;
		case 2:
			lapdescText.text = "200 Meter";
			posDescText.text = "5th";
			difficultyText.text = "Easy";
			totalDistanceText.text = "200";
			totalDistance = 200;
			showADS = false;
			break;
		case 3:
			lapdescText.text = "400 Meter";
			posDescText.text = "5th";
			difficultyText.text = "Medium";
			totalDistanceText.text = "400";
			totalDistance = 400;
			showADS = true;
			break;
		case 4:
			lapdescText.text = "400 Meter";
			posDescText.text = "4th";
			difficultyText.text = "Medium";
			totalDistanceText.text = "400";
			totalDistance = 400;
			showADS = true;
			break;
		case 5:
			lapdescText.text = "600 Meter";
			posDescText.text = "3rd";
			difficultyText.text = "Medium";
			totalDistanceText.text = "600";
			totalDistance = 600;
			showADS = true;
			break;
		case 6:
			lapdescText.text = "600 Meter";
			posDescText.text = "2nd";
			difficultyText.text = "Hard";
			totalDistanceText.text = "600";
			totalDistance = 600;
			showADS = true;
			break;
		case 7:
			lapdescText.text = "800 Meter";
			posDescText.text = "2nd";
			difficultyText.text = "Hard";
			totalDistanceText.text = "800";
			totalDistance = 800;
			showADS = true;
			break;
		case 8:
			lapdescText.text = "800 Meter";
			posDescText.text = "1st";
			difficultyText.text = "Hard";
			totalDistanceText.text = "800";
			totalDistance = 800;
			showADS = true;
			break;
		}

		// The player's forward and backward models get the country's costume on body parts 0 to 3,
		// and the opponent slot tied to that country gets costumes[3]; Japan, for example, gives
		// the player costumes[1] and opponent 2 costumes[3]. India changes nothing and USA changes
		// only the player. Each body-part array needs four entries and costumes needs eight; an
		// unlisted nationality leaves the scene materials.
		switch (UIhandler.nationality) {
		case "Germany":
			for (int i = 0; i < 4; i++) {
				playerBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [0];
				playerBackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [0];

				opponent1BodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
				opponent1BackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
			}
			break;
		case "Japan":
			for (int i = 0; i < 4; i++) {
				playerBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [1];
				playerBackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [1];

				opponent2BodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
				opponent2BackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
			}
			break;
		case "China":
			for (int i = 0; i < 4; i++) {
				playerBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [2];
				playerBackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [2];

				opponent3BodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
				opponent3BackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
			}
			break;
		case "India":
			break;
		case "Pakistan":
			for (int i = 0; i < 4; i++) {
				playerBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [4];
				playerBackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [4];

				opponent4BodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
				opponent4BackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
			}
			break;
		case "Korea":
			for (int i = 0; i < 4; i++) {
				playerBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [5];
				playerBackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [5];

				opponent5BodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
				opponent5BackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
			}
			break;
		case "France":
			for (int i = 0; i < 4; i++) {
				playerBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [6];
				playerBackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [6];

				opponent6BodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
				opponent6BackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [3];
			}
			break;
		case "USA":
			for (int i = 0; i < 4; i++) {
				playerBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [7];
				playerBackwardBodyParts [i].GetComponent<SkinnedMeshRenderer> ().material = costumes [7];
			}
			break;
		}
		AdsManager.HideBannerAd ();
	}

	void LateUpdate ()
	{
		// Placing and finish checks run only while time is unfrozen, so they stop after RaceEnd
		// and while any panel pauses play.
		if (Time.timeScale != 0) {
			for (int i = 0; i < opponents.Length; i++) {
				// A tie counts the opponent as ahead. Overtaking opponent 2 turns its flag false
				// and moves position from 7 to 6; being overtaken again turns it true and moves
				// position back to 7.
				if (player.GetComponent<SwimingPositionManager> ().totalDistanceCovered <= opponents [i].GetComponent<SwimingPositionManager>().totalDistanceCovered) {
					if (opponentLogicBool [i] == false) {
						if (position < 7) {
							position++;
							opponentLogicBool [i] = true;
						}

					}
				} else {
					if (opponentLogicBool [i] == true) {
						if (position > 1) {
							position--;
							opponentLogicBool [i] = false;
						}
					}
				}
			}
			positionText.text = position.ToString () + "/7";

			// Freezing time before RaceEnd stops this block from running again, so RaceEnd fires
			// once, using the place just updated this frame.
			if (player.GetComponent<SwimingPositionManager> ().totalDistanceCovered >= totalDistance) {
				Time.timeScale = 0;
				RaceEnd ();
			}
			//update Current meter
			currentDistance.text = player.GetComponent<SwimingPositionManager> ().totalDistanceCovered.ToString ("0");
		}
		// Escape opens the pause panel only when no other panel is showing, so it cannot interrupt
		// the briefing or the result screens. Unlike PauseButton, it leaves the volume unchanged.
		// ShowInterstitialAd is tried only when ShowUnityInterstitalAd returns false. A second
		// Escape while paused resumes play.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			if (pausePanel.activeInHierarchy == false && failedPanel.activeInHierarchy == false && completedPanel.activeInHierarchy == false && descriptionPanel.activeInHierarchy == false) {
				pausePanel.SetActive (true);
				Time.timeScale = 0;
				if (!AdsManager.ShowUnityInterstitalAd ()) {
					AdsManager.ShowInterstitialAd ();
				}
			} else {
				if (pausePanel.activeInHierarchy == true) {
					pausePanel.SetActive (false);
					Time.timeScale = 1;
					AudioListener.volume = 1;
				}
			}
		}
	}

	/// <summary>
	/// Starts the race from the briefing: undoes Awake's freeze, hides the description and makes
	/// the gameplay UI fully opaque.
	/// </summary>
	public void TapHereButton ()
	{
		Time.timeScale = 1;
		descriptionPanel.SetActive (false);
		gamePlayPanel.GetComponent<CanvasGroup> ().alpha = 1;
	}

	/// <summary>
	/// Freezes and mutes, then raises the stored maxClearedLevel to this level only if it is
	/// higher. PlayerPrefs.GetInt gives 0 for a missing key, so a first clear of level 1 stores 1,
	/// while clearing level 2 after level 5 leaves 5.
	/// </summary>
	public void LevelCleared ()
	{
		Time.timeScale = 0;
		completedPanel.SetActive (true);
		AudioListener.volume = 0;
		//if player pass the level he become unlock next level
		if (PlayerPrefs.GetInt ("maxClearedLevel") < UIhandler.levelSelected) {
			PlayerPrefs.SetInt ("maxClearedLevel", UIhandler.levelSelected);
		}
		if (!AdsManager.ShowUnityInterstitalAd ()) {
			AdsManager.ShowInterstitialAd ();
		}
	}

	/// <summary>
	/// Same as LevelCleared, but stored progress is not touched.
	/// </summary>
	public void LevelFailed ()
	{
		Time.timeScale = 0;
		failedPanel.SetActive (true);
		AudioListener.volume = 0;
		if (!AdsManager.ShowUnityInterstitalAd ()) {
			AdsManager.ShowInterstitialAd ();
		}
	}

	/// <summary>
	/// Restores the volume muted by the result or pause screens; the time scale is left as it was.
	/// </summary>
	public void HomeButton ()
	{
		AudioListener.volume = 1;
		SceneManager.LoadScene (0);
	}

	/// <summary>
	/// Reloads this scene by name, and its Awake freezes time again until TapHereButton.
	/// </summary>
	public void RestartButton ()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void ResumeButton ()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		pausePanel.SetActive (false);
	}

	public void NextButton ()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// The static flag outlives this component across the scene load.
		UIhandler.fromCarrerNextButton = true;
		SceneManager.LoadScene (0);

	}

	/// <summary>
	/// Unlike the Escape path, this mutes audio; ResumeButton restores it.
	/// </summary>
	public void PauseButton ()
	{
		Time.timeScale = 0;
		AudioListener.volume = 0;
		pausePanel.SetActive (true);
	}

	/// <summary>
	/// Level 1 clears places 1 to 6, levels 2 and 3 clear 1 to 5, level 4 clears 1 to 4, level 5
	/// clears 1 to 3, and levels 6 and 7 clear 1 and 2; every other place fails. For example, level
	/// 4 clears at 4th and fails at 5th. A level outside 1 to 8 calls neither, leaving time frozen
	/// with no result panel.
	/// </summary>
	void RaceEnd ()
	{
		switch (UIhandler.levelSelected) {
		case 1:
			switch (position) {
			case 1:
				LevelCleared ();
				break;

			case 2:
				LevelCleared ();
				break;

			case 3:
				LevelCleared ();
				break;

			case 4:
				LevelCleared ();
				break;

			case 5:
				LevelCleared ();
				break;

			case 6:
				LevelCleared ();
				break;

			case 7:
				LevelFailed ();
				break;
			}

			break;
		case 2:
			switch (position) {
			case 1:
				LevelCleared ();
				break;

			case 2:
				LevelCleared ();
				break;

			case 3:
				LevelCleared ();
				break;

			case 4:
				LevelCleared ();
				break;

			case 5:
				LevelCleared ();
				break;

			case 6:
				LevelFailed ();
				break;

			case 7:
				LevelFailed ();
				break;
			}
			break;
		case 3:
			switch (position) {
			case 1:
				LevelCleared ();
				break;

			case 2:
				LevelCleared ();
				break;

			case 3:
				LevelCleared ();
				break;

			case 4:
				LevelCleared ();
				break;

			case 5:
				LevelCleared ();
				break;

			case 6:
				LevelFailed ();
				break;

			case 7:
				LevelFailed ();
				break;
			}
			break;
		case 4:
			switch (position) {
			case 1:
				LevelCleared ();
				break;

			case 2:
				LevelCleared ();
				break;

			case 3:
				LevelCleared ();
				break;

			case 4:
				LevelCleared ();
				break;

			case 5:
				LevelFailed ();
				break;

			case 6:
				LevelFailed ();
				break;

			case 7:
				LevelFailed ();
				break;
			}


			break;
		case 5:
			switch (position) {
			case 1:
				LevelCleared ();
				break;

			case 2:
				LevelCleared ();
				break;

			case 3:
				LevelCleared ();
				break;

			case 4:
				LevelFailed ();
				break;

			case 5:
				LevelFailed ();
				break;

			case 6:
				LevelFailed ();
				break;

			case 7:
				LevelFailed ();
				break;
			}

			break;

		case 6:
			switch (position) {
			case 1:
				LevelCleared ();
				break;

			case 2:
				LevelCleared ();
				break;

			case 3:
				LevelFailed ();
				break;

			case 4:
				LevelFailed ();
				break;

			case 5:
				LevelFailed ();
				break;

			case 6:
				LevelFailed ();
				break;

			case 7:
				LevelFailed ();
				break;
			}	

			break;

		case 7:
			switch (position) {
			case 1:
				LevelCleared ();
				break;

			case 2:
				LevelCleared ();
				break;

			case 3:
				LevelFailed ();
				break;

			case 4:
				LevelFailed ();
				break;

			case 5:
				LevelFailed ();
				break;

			case 6:
				LevelFailed ();
				break;

			case 7:
				LevelFailed ();
				break;
			}	

			break;

		// Level 8 clears only on first place.
		case 8:
			switch (position) {
			case 1:
				LevelCleared ();
				break;

			case 2:
				LevelFailed ();
				break;

			case 3:
				LevelFailed ();
				break;

			case 4:
				LevelFailed ();
				break;

			case 5:
				LevelFailed ();
				break;

			case 6:
				LevelFailed ();
				break;

			case 7:
				LevelFailed ();
				break;
			}
			break;
		}
	}
}
