/*
 * Checks the rules the jobs depend on: how the career place follows from distances, which place
 * each level needs, how the meter needle moves and sets the player's speed, how the tournament
 * draw and rounds advance, how saved unlocks and cleared levels open choices, and how Escape acts
 * in menus and races. Several tests set distances or the needle directly and step single frames
 * with Frame. That way a rule is checked without swimming a whole race.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void CareerPlaceMovesOnePerOvertakeWithinOneToSeven ()
	{
		Start ();
		Do ("carrerButton", "LevelSelectionNextButton", "wait 0.1", "TapHereButton");
		CarrerModeManager career = Get<CarrerModeManager> ("CarrerModeManager");
		SwimingPositionManager player = career.player.GetComponent<SwimingPositionManager> ();
		SwimingPositionManager[] rivals = career.opponents.Select (o => o.GetComponent<SwimingPositionManager> ()).ToArray ();
		Text place = Get<Text> ("Position");
		// With rivals at 60 and 50 and the player level with the second of them, two swimmers
		// count as ahead, so the place reads 3/7: a tie does not lift the player.
		rivals [0].totalDistanceCovered = 60;
		rivals [1].totalDistanceCovered = 50;
		player.totalDistanceCovered = 50;
		Frame ();
		Assert.Equal ("3/7", place.text);
		// At 70 the player is past both rivals, and two frames later reads first.
		player.totalDistanceCovered = 70;
		Frame ();
		Frame ();
		Assert.Equal ("1/7", place.text);
		// Putting every rival at 100 leaves the player last of seven.
		foreach (SwimingPositionManager rival in rivals)
			rival.totalDistanceCovered = 100;
		Frame ();
		Frame ();
		Assert.Equal ("7/7", place.text);
	}

	[Fact]
	public void EachCareerLevelPassesFromThePlaceItAsksFor ()
	{
		string[] placeNeeded = { "6th", "5th", "5th", "4th", "3rd", "2nd", "2nd", "1st" };
		for (int level = 1; level <= 8; level++) {
			// The first character of each label is its digit: "6th" gives '6' - '0' = 6.
			int needed = placeNeeded [level - 1] [0] - '0';
			// Each level is tried at its needed place, which must pass, and at one place lower,
			// which must fail.
			foreach (int place in new[] { needed, needed + 1 }) {
				Start ();
				// With seven levels cleared, all eight are open for selection.
				PlayerPrefs.SetInt ("maxClearedLevel", 7);
				Do ("carrerButton", "LevelSelectionButton " + level, "LevelSelectionNextButton", "wait 0.1");
				Assert.Equal (placeNeeded [level - 1], Get<Text> ("PlaceNeeded").text);
				Do ("TapHereButton");
				CarrerModeManager career = Get<CarrerModeManager> ("CarrerModeManager");
				// Putting place - 1 rivals at 2000 and the player at 1000 fixes the place exactly.
				// For level 1, which needs 6th, five rivals ahead read 6/7 and pass, while six
				// ahead read 7/7 and fail.
				career.player.GetComponent<SwimingPositionManager> ().totalDistanceCovered = 1000;
				foreach (GameObject rival in career.opponents.Take (place - 1))
					rival.GetComponent<SwimingPositionManager> ().totalDistanceCovered = 2000;
				Frame ();
				Assert.Equal (place + "/7", Get<Text> ("Position").text);
				Assert.Equal (place == needed, Shown ("CompletedPanel"));
				Assert.Equal (place != needed, Shown ("FailedPanel"));
			}
		}
	}

	[Fact]
	public void NeedleFallsToItsFloorAndRisesFasterFromForty ()
	{
		Start ();
		// At rest the needle sits at -140. Held, it climbs 60 in half a second and 120 in the next
		// second, reaching 40. Above 40 it climbs faster, reaching 45 one frame later and stopping
		// at 140. Released, it drops 120 in half a second and returns to its floor at -140.
		Do ("touramentButton", "TournamentNextButton", "wait 0.5");
		Transform needle = GameObject.Find ("Needle").transform;
		Assert.Equal (-140, needle.localPosition.x);
		Do ("press MeterButton", "wait 0.5");
		Assert.Equal (-80, needle.localPosition.x);
		Do ("wait 1");
		Assert.Equal (40, needle.localPosition.x);
		Frame ();
		Assert.Equal (45, needle.localPosition.x);
		Do ("wait 2");
		Assert.Equal (140, needle.localPosition.x);
		Do ("release MeterButton", "wait 0.5");
		Assert.Equal (20, needle.localPosition.x);
		Do ("wait 2");
		Assert.Equal (-140, needle.localPosition.x);
	}

	[Fact]
	public void PlayerSwimsFastOnlyWhileTheNeedleIsInTheGoodZone ()
	{
		Start ();
		Do ("touramentButton", "TournamentNextButton", "wait 1.1");
		Transform player = GameObject.Find ("Player").transform, needle = GameObject.Find ("Needle").transform;
		// Each pair gives a needle position and the z the player gains in the next frame.
		// Positions -40 and 50 lie outside the fast band and give 0.005, while -39 and 49 lie
		// inside it and give 0.008; values are compared to five decimal places.
		foreach ((float x, float speed) in new[] { (-40f, 0.005f), (-39f, 0.008f), (49f, 0.008f), (50f, 0.005f) }) {
			needle.localPosition = new Vector3 (x, 0, 0);
			float z = player.position.z;
			Frame ();
			Assert.Equal (speed, player.position.z - z, 5);
		}
	}

	[Fact]
	public void TournamentLossRestartsAtModeChoiceOnlyOnce ()
	{
		Start ();
		// Without any pressing, the player has lost the race by 20 seconds.
		Do ("touramentButton", "TournamentNextButton", "wait 20");
		Assert.True (Shown ("LosePanel"));
		Assert.False (Shown ("WinPanel"));
		// Restart after a tournament loss goes back to mode choice. HomeButton from a later career
		// race lands on the main panel, so that return to mode choice is not repeated.
		Do ("RestartButton", "wait 0.1");
		Assert.True (Shown ("ModeSelectionPanel"));
		Assert.False (Shown ("MainPanel"));
		Do ("carrerButton", "LevelSelectionNextButton", "wait 0.1", "HomeButton", "wait 0.1");
		Assert.True (Shown ("MainPanel"));
	}

	[Fact]
	public void TournamentDrawPairsTheOpponentAndRebuildsTheBracketForTheFinal ()
	{
		Start ();
		Do ("touramentButton", "ModeNextButton", "NationalityButton India", "nationalityNext");
		Do ("TournamentNextButton", "wait 0.1", "NextButton", "wait 5.1");
		Assert.Equal ("3", PlayerPrefs.GetString ("QuarterFinal2_WinnerName"));
		// The seeded draw makes Japan the paired winner, told apart from the 0 of an undrawn group.
		Assert.Equal ("1", PlayerPrefs.GetString ("QuarterFinal1_WinnerName"));
		Assert.Equal (1, UIhandler.opponentNationalitySelected);
		// The quarterfinal sprites are kept so the test can check that the semifinal win leaves
		// them unchanged.
		string[] quarterfinalists = Menu.quaterfinalistTeams.Select (t => t.sprite.name).ToArray ();

		Do ("TournamentNextButton", "wait 0.1");
		// A semifinal race is 600 long and the final 800, against the quarterfinal's 200.
		Assert.Equal (600, Get<OpponentControl> ("Opponent").totalDistance);
		Do ("NextButton", "wait 0.1");
		Assert.Equal ("Final", PlayerPrefs.GetString ("tournament_Stage"));
		Assert.Equal (quarterfinalists, Menu.quaterfinalistTeams.Select (t => t.sprite.name));
		// India, the player's team, takes the first semifinal slot.
		Assert.Equal ("India", Menu.semiFinalistTeams [0].sprite.name);
		Do ("wait 5");
		// The other semifinal winner is drawn from the winners of the third and fourth
		// quarterfinals, and that finalist becomes the next opponent.
		string finalist = PlayerPrefs.GetString ("SemiFinal2_WinnerName");
		Assert.Contains (finalist, new[] { PlayerPrefs.GetString ("QuarterFinal3_WinnerName"), PlayerPrefs.GetString ("QuarterFinal4_WinnerName") });
		Assert.Equal (finalist, UIhandler.opponentNationalitySelected.ToString ());

		Do ("TournamentNextButton", "wait 0.1");
		Assert.Equal (800, Get<OpponentControl> ("Opponent").totalDistance);
		Do ("NextButton", "wait 0.1");
		// Winning the final leaves the stage at Final. Dropping progress after that starts the
		// bracket again from Germany's first-round slot.
		Assert.Equal ("Final", PlayerPrefs.GetString ("tournament_Stage"));
		Do ("key Escape", "ProgressLostYesButton", "nationalityNext");
		Assert.Equal (At ("Round1 Germany"), At ("TournamentGlow"));
	}

	[Fact]
	public void SavedUnlocksHideTeamLocksAndLevelsOpenInOrder ()
	{
		Start ();
		PlayerPrefs.SetString ("KoreanLockStatus", "UnLocked");
		PlayerPrefs.SetInt ("maxClearedLevel", 2);
		Do ("carrerButton", "ModeNextButton");
		// Of the six locks, only the Korean one at index 3 is hidden by the saved unlock.
		Assert.Equal (new[] { true, true, true, false, true, true }, Menu.lockButton.Select (l => l.activeSelf));
		Do ("nationalityNext");
		// With two levels cleared, level 3 is selected when the level list opens.
		Assert.Equal (3, UIhandler.levelSelected);
		Assert.Equal (At ("Level3"), At ("LevelGlow"));
		// A locked level moves the glow and shows LevelLock but keeps the selection at 3; choosing
		// an open level hides the lock again.
		Do ("LevelSelectionButton 4");
		Assert.True (Shown ("LevelLock"));
		Assert.Equal (3, UIhandler.levelSelected);
		Assert.Equal (At ("Level4"), At ("LevelGlow"));
		Do ("LevelSelectionButton 3");
		Assert.False (Shown ("LevelLock"));
		Assert.Equal (At ("Level3"), At ("LevelGlow"));
	}

	[Fact]
	public void EscapeClosesTheTopMenuPanelFirst ()
	{
		Start ();
		// Escape steps back one menu panel at a time. It goes from the level list to the team
		// choice, then to mode choice with the team reset to Germany, then to the main panel with
		// the mode reset to practice.
		Do ("PlayButton", "wait 4.1", "carrerButton", "ModeNextButton", "nationalityNext", "key Escape");
		Assert.True (Shown ("NationalityPanel"));
		Assert.False (Shown ("LevelSelectionPanel"));
		Do ("NationalityButton Japan", "key Escape");
		Assert.True (Shown ("ModeSelectionPanel"));
		Assert.Equal ("Germany", UIhandler.nationality);
		Do ("key Escape");
		Assert.True (Shown ("MainPanel"));
		Assert.Equal ("practice", UIhandler.modeSelected);
		// Escape first closes the settings panel; at the main panel it opens the quit prompt, and
		// a second Escape closes it. On the tournament panel it asks about lost progress.
		Do ("SettingsPanel", "key Escape");
		Assert.False (Shown ("SettingsPanel"));
		Do ("key Escape");
		Assert.True (Shown ("QuitPanel"));
		Do ("key Escape");
		Assert.True (Shown ("MainPanel"));
		Do ("touramentButton", "ModeNextButton", "nationalityNext", "key Escape");
		Assert.True (Shown ("ProgressLostPanel"));
	}

	[Fact]
	public void EscapePausesTheCareerRaceOnlyWhenNoPanelIsUp ()
	{
		Start ();
		// Escape does nothing while the description panel is up. After TapHereButton it pauses
		// with time stopped, and a second Escape resumes at normal speed.
		Do ("carrerButton", "LevelSelectionNextButton", "wait 0.1", "key Escape");
		Assert.False (Shown ("PausePanel"));
		Do ("TapHereButton", "key Escape");
		Assert.True (Shown ("PausePanel"));
		Assert.Equal (0, Time.timeScale);
		Do ("key Escape");
		Assert.False (Shown ("PausePanel"));
		Assert.Equal (1, Time.timeScale);
	}
}
