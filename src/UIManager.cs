using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Race panels of the practice and tournament scenes. A tournament race ends when the player has
/// swum the stage distance: a win if the opponent has not, else a loss.
/// </summary>
public class UIManager : MonoBehaviour
{
	public GameObject practiceEndPanel;
	public GameObject winPanel;
	public GameObject losePanel;
	public GameObject player;
	public GameObject opponent;
	/// <summary>
	/// The inactive victory dummy, started on a win.
	/// </summary>
	public GameObject dummy;
	bool raceOver;

	void LateUpdate ()
	{
		if (UIhandler.modeSelected == "tournament" && !raceOver) {
			float totalDistance = opponent.GetComponent<OpponentControl> ().totalDistance;
			if (player.GetComponent<SwimingPositionManager> ().totalDistanceCovered >= totalDistance) {
				raceOver = true;
				AudioListener.volume = 0;
				if (opponent.GetComponent<SwimingPositionManager> ().totalDistanceCovered < totalDistance) {
					winPanel.SetActive (true);
					dummy.SetActive (true);
				} else {
					losePanel.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// Back to the menu, which opens mode choice after practice and the bracket after a tournament win.
	/// </summary>
	public void NextButton ()
	{
		if (UIhandler.modeSelected == "practice") {
			UIhandler.fromPracticeNextButton = true;
		} else {
			UIhandler.fromNextButton = true;
		}
		AudioListener.volume = 1;
		SceneManager.LoadScene (0);
	}

	/// <summary>
	/// After a tournament loss: back to the menu, which opens mode choice.
	/// </summary>
	public void RestartButton ()
	{
		UIhandler.fromRestartButton = true;
		AudioListener.volume = 1;
		SceneManager.LoadScene (0);
	}
}
