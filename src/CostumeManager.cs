/*
 * Dresses the player's models, the dummy and the opponent in nation costumes once at scene start,
 * taking the materials from the nation indices held in UIhandler's static fields.
 */
using UnityEngine;

public class CostumeManager : MonoBehaviour
{

	[Header("Costumes")]
	public Material[] costumes;

	private Material playerCurrentCostume;

	private Material oppCurrentCostume;

	public GameObject[] playerForwardBodyparts;
	public GameObject[] playerBackwardBodyparts;

	public GameObject[] dummyPlayerBodyParts;

	public GameObject[] opponentForwardBodyparts;
	public GameObject[] opponentBackwardBodyparts;



	// Start is called before the first frame update
	void Start()
	{
		print(UIhandler.opponentNationalitySelected);
		// Each nation index is used directly as an index into costumes, so it must be below
		// costumes.Length.
		playerCurrentCostume	= costumes[UIhandler.nationalitySelected];
		oppCurrentCostume		= costumes[UIhandler.opponentNationalitySelected];
		// Only the first four entries of each body-part array are set, so each of the five arrays
		// needs at least four elements, and each of those needs a SkinnedMeshRenderer.
		for (int i = 0; i < 4; i++)
		{

			playerForwardBodyparts[i].GetComponent<SkinnedMeshRenderer>().material	= playerCurrentCostume;
			playerBackwardBodyparts[i].GetComponent<SkinnedMeshRenderer>().material = playerCurrentCostume;
			dummyPlayerBodyParts[i].GetComponent<SkinnedMeshRenderer>().material = playerCurrentCostume;

			opponentForwardBodyparts[i].GetComponent<SkinnedMeshRenderer>().material = oppCurrentCostume;
			opponentBackwardBodyparts[i].GetComponent<SkinnedMeshRenderer>().material = oppCurrentCostume;



		}

	}
}
