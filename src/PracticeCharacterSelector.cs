/*
 * Picks one of eight practice characters at random at scene start and makes it the player. Its
 * OpponentControl is disabled and then destroyed, its PlayerControl is enabled, its arrow is
 * shown, and the main camera is parented to it. PlayerControl is destroyed on every other
 * character, so only their OpponentControl remains. characters and arrows are matched by index and
 * must hold at least eight entries each.
 */
using UnityEngine;

public class PracticeCharacterSelector : MonoBehaviour
{
	/// <summary>
	/// Entry i pairs with arrows[i]. Each entry needs both an OpponentControl and a PlayerControl
	/// component for the steps below.
	/// </summary>
	public 	GameObject[] characters;
	public 	GameObject[] arrows;

	/// <summary>
	/// Becomes a child of the chosen character, so it moves with that character from then on.
	/// </summary>
	public	GameObject		mainCamera;
	// Start is called before the first frame update
	void Start()
    {
        // The int overload of Random.Range leaves out its upper bound, so rand is 0 to 7, with one
        // case below for each value. For example, rand 3 makes characters[3] the player.
        int rand = Random.Range(0, 8);

        // These steps set up the chosen character before the switch. The matching case then
        // repeats the enable, arrow and camera steps for the same index and adds the component
        // removals.
        characters[rand].GetComponent<OpponentControl>().enabled = false;
        characters[rand].GetComponent<PlayerControl>().enabled = true;
        arrows[rand].SetActive(true);
        mainCamera.transform.parent = characters[rand].transform;

        // Each case follows one pattern for index rand: destroy the chosen character's
        // OpponentControl, set it up as the player, then destroy PlayerControl on the seven other
        // characters. The cases differ only in the order the other characters are listed.
        switch (rand)
        {
            case 0:
                // Destroy takes effect at the end of the frame, and the OpponentControl disabled
                // above stays inactive until then.
                Destroy(characters[0].GetComponent<OpponentControl>());
                characters[0].GetComponent<PlayerControl>().enabled = true;
                arrows[0].SetActive(true);
                mainCamera.transform.parent = characters[0].transform;
                // With PlayerControl removed, the non-chosen characters keep only OpponentControl
                // of the two.
                Destroy(characters[1].GetComponent<PlayerControl>());
                Destroy(characters[2].GetComponent<PlayerControl>());
                Destroy(characters[3].GetComponent<PlayerControl>());
                Destroy(characters[4].GetComponent<PlayerControl>());
                Destroy(characters[5].GetComponent<PlayerControl>());
                Destroy(characters[6].GetComponent<PlayerControl>());
                Destroy(characters[7].GetComponent<PlayerControl>());
                break;
            // rand 1: characters[1] becomes the player, and characters 0 and 2 to 7 lose
            // PlayerControl.
            case 1:
                Destroy(characters[1].GetComponent<OpponentControl>());
                characters[1].GetComponent<PlayerControl>().enabled = true;
                arrows[1].SetActive(true);
                mainCamera.transform.parent = characters[1].transform;
                Destroy(characters[0].GetComponent<PlayerControl>());
                Destroy(characters[2].GetComponent<PlayerControl>());
                Destroy(characters[3].GetComponent<PlayerControl>());
                Destroy(characters[4].GetComponent<PlayerControl>());
                Destroy(characters[5].GetComponent<PlayerControl>());
                Destroy(characters[6].GetComponent<PlayerControl>());
                Destroy(characters[7].GetComponent<PlayerControl>());
                break;
            // rand 2: characters[2] becomes the player, and the seven others lose PlayerControl.
            case 2:
                Destroy(characters[2].GetComponent<OpponentControl>());
                characters[2].GetComponent<PlayerControl>().enabled = true;
                arrows[2].SetActive(true);
                mainCamera.transform.parent = characters[2].transform;
                Destroy(characters[1].GetComponent<PlayerControl>());
                Destroy(characters[0].GetComponent<PlayerControl>());
                Destroy(characters[3].GetComponent<PlayerControl>());
                Destroy(characters[4].GetComponent<PlayerControl>());
                Destroy(characters[5].GetComponent<PlayerControl>());
                Destroy(characters[6].GetComponent<PlayerControl>());
                Destroy(characters[7].GetComponent<PlayerControl>());
                break;
            // rand 3: characters[3] becomes the player, and characters 0 to 2 and 4 to 7 lose
            // PlayerControl.
            case 3:
                Destroy(characters[3].GetComponent<OpponentControl>());
                characters[3].GetComponent<PlayerControl>().enabled = true;
                arrows[3].SetActive(true);
                mainCamera.transform.parent = characters[3].transform;
                Destroy(characters[1].GetComponent<PlayerControl>());
                Destroy(characters[2].GetComponent<PlayerControl>());
                Destroy(characters[0].GetComponent<PlayerControl>());
                Destroy(characters[4].GetComponent<PlayerControl>());
                Destroy(characters[5].GetComponent<PlayerControl>());
                Destroy(characters[6].GetComponent<PlayerControl>());
                Destroy(characters[7].GetComponent<PlayerControl>());
                break;
            case 4:
                Destroy(characters[4].GetComponent<OpponentControl>());
                characters[4].GetComponent<PlayerControl>().enabled = true;
                arrows[4].SetActive(true);
                mainCamera.transform.parent = characters[4].transform;
                Destroy(characters[1].GetComponent<PlayerControl>());
                Destroy(characters[2].GetComponent<PlayerControl>());
                Destroy(characters[3].GetComponent<PlayerControl>());
                Destroy(characters[0].GetComponent<PlayerControl>());
                Destroy(characters[5].GetComponent<PlayerControl>());
                Destroy(characters[6].GetComponent<PlayerControl>());
                Destroy(characters[7].GetComponent<PlayerControl>());
                break;
            // rand 5: characters[5] becomes the player, and the seven others lose PlayerControl.
            case 5:
                Destroy(characters[5].GetComponent<OpponentControl>());
                characters[5].GetComponent<PlayerControl>().enabled = true;
                arrows[5].SetActive(true);
                mainCamera.transform.parent = characters[5].transform;
                Destroy(characters[1].GetComponent<PlayerControl>());
                Destroy(characters[2].GetComponent<PlayerControl>());
                Destroy(characters[3].GetComponent<PlayerControl>());
                Destroy(characters[4].GetComponent<PlayerControl>());
                Destroy(characters[0].GetComponent<PlayerControl>());
                Destroy(characters[6].GetComponent<PlayerControl>());
                Destroy(characters[7].GetComponent<PlayerControl>());
                break;
            case 6:
                Destroy(characters[6].GetComponent<OpponentControl>());
                characters[6].GetComponent<PlayerControl>().enabled = true;
                arrows[6].SetActive(true);
                mainCamera.transform.parent = characters[6].transform;
                Destroy(characters[1].GetComponent<PlayerControl>());
                Destroy(characters[2].GetComponent<PlayerControl>());
                Destroy(characters[3].GetComponent<PlayerControl>());
                Destroy(characters[4].GetComponent<PlayerControl>());
                Destroy(characters[5].GetComponent<PlayerControl>());
                Destroy(characters[0].GetComponent<PlayerControl>());
                Destroy(characters[7].GetComponent<PlayerControl>());
                break;
            // rand 7, the highest value Random.Range can return here: characters[7] becomes the
            // player, and characters 0 to 6 lose PlayerControl.
            case 7:
                Destroy(characters[7].GetComponent<OpponentControl>());
                characters[7].GetComponent<PlayerControl>().enabled = true;
                arrows[7].SetActive(true);
                mainCamera.transform.parent = characters[7].transform;
                Destroy(characters[1].GetComponent<PlayerControl>());
                Destroy(characters[2].GetComponent<PlayerControl>());
                Destroy(characters[3].GetComponent<PlayerControl>());
                Destroy(characters[4].GetComponent<PlayerControl>());
                Destroy(characters[5].GetComponent<PlayerControl>());
                Destroy(characters[6].GetComponent<PlayerControl>());
                Destroy(characters[0].GetComponent<PlayerControl>());
                break;

        }




    }
}
