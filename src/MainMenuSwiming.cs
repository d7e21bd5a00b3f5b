/*
 * Moves a swimmer back and forth along a lane in a menu scene. A dive animation plays first, and
 * then this object carries the swimmer along its z axis. Trigger objects at each end stop it, play
 * a turn animation, and restart movement in the other direction with the other swimmer model
 * shown. Timed Invoke calls chain these steps, and currentState decides how LateUpdate moves the
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuSwiming : MonoBehaviour
{


	public GameObject playerForward;
	public GameObject playerBackward;
	GameObject currentPlayer;

	string currentState;
	public float MainMenuSpeed;
	public GameObject swimSplashes;
	public GameObject swimSplashes2;


	private void Awake()
	{
		currentState = "Stopped";
		currentPlayer = playerForward;
		StartGame();
	}


	void LateUpdate()
	{

		if (currentState == "Stopped")
		{

		}
		else if (currentState == "Forward")
		{
			// The distance moved is MainMenuSpeed per frame and is not scaled by frame time.
			transform.Translate(0f, 0f, MainMenuSpeed);
		}
		else if (currentState == "Backward")
		{
			transform.Translate(0f, 0f, -MainMenuSpeed);

		}

	}


	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.name == "EndingPoint")
		{
			currentState = "Stopped";
			currentPlayer.GetComponent<Animation>().Play("TURNING BACK");


			// The 1.9-second delay leaves time for the turn animation before movement starts
			// again.
			Invoke("StartFromEndingPoint", 1.9f);


		}


		if (other.gameObject.name == "StartingPoint")
		{
			currentState = "Stopped";

			currentPlayer.GetComponent<Animation>().Play("TURNING BACK");
			Invoke("StartFromStartingPoint", 1.9f);



		}

	}

	void StartGame()
	{
		currentPlayer.GetComponent<Animation>().Play("Run To Dive");
		Invoke("StartMoving", 0.95f);
	}


	void StartMoving()
	{
		swimSplashes2.SetActive(true);
		
		currentState = "Forward";
		// Once parented, the swimmer moves along with this object as it translates.
		currentPlayer.transform.parent = this.gameObject.transform;
		currentPlayer.transform.position = playerBackward.transform.position;
		currentPlayer.GetComponent<Animation>().Play("swiming loop");
	}



	void StartFromEndingPoint()
	{

		currentState = "Backward";
		playerForward.SetActive(false);
		playerBackward.SetActive(true);
		currentPlayer = playerBackward;

		currentPlayer.GetComponent<Animation>().Play("swiming loop");
	}


	void StartFromStartingPoint()
	{

		currentState = "Forward";
		playerForward.SetActive(true);
		playerBackward.SetActive(false);
		currentPlayer = playerForward;
		currentPlayer.GetComponent<Animation>().Play("swiming loop");
	}





}
