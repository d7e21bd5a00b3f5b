/*
 * Drives the game through Game's helpers, one test per job. Each test starts a first run with
 * Start, sends button, key and wait commands through the host, and then checks the active scene,
 * which objects are shown, the game's statics and PlayerPrefs. A command that loads a scene is
 * followed by a short wait, because SceneManager only records the load and it takes effect at the
 * end of a frame. Where a test checks what the game printed, the console text is caught with
 * Output.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// One test for each job the game does, driven as the example drives it.
/// </summary>
public class JobTests
{
	[Fact]
	public void MenuStartsAdsOnceShowsTheBannerAndAFreshEntryResetsTheChoices ()
	{
		// Output wraps Start as well, so a message printed while the menu first loads is counted
		// along with any printed during the later reload.
		string output = Output (() => {
			Start ();
			// These saved values stand for a tournament left at the Final and a cleared first
			// career level. The assertions below show that entering the menu again through the
			// loading screen still resets the tournament and the choices.
			PlayerPrefs.SetString ("tournament_Stage", "Final");
			PlayerPrefs.SetString ("QuarterFinal1_WinnerName", "2");
			PlayerPrefs.SetInt ("maxClearedLevel", 1);
			Do ("NationalityButton Japan", "LevelSelectionButton 2", "PlayButton", "wait 4.1");
		});
		// The menu is loaded twice here, once at Start and once after the loading screen, yet the
		// ad setup message must appear just once.
		Assert.Single (Regex.Matches (output, "Heyzap started"));
		Assert.Equal ("top", HZBannerAd.shownAt);
		Assert.Equal ("QuarterFinal", PlayerPrefs.GetString ("tournament_Stage"));
		Assert.Equal ("box", PlayerPrefs.GetString ("QuarterFinal1_WinnerName"));
		Assert.Equal ("Germany", UIhandler.nationality);
		Assert.Equal (1, UIhandler.levelSelected);
	}

	[Fact]
	public void SettingsKeepSoundAndMusicOffAndTheRacesFollow ()
	{
		Start ();
		// Each controller button flips its setting, so one press of each turns music and sound off
		// from their first-run state, and a second press turns sound back on.
		Do ("SettingsPanel", "MusicControllerButton", "SoundControllerButton");
		Assert.Equal ("OFF", PlayerPrefs.GetString ("MusicStatus"));
		Assert.Equal ("musicOff", Get<Image> ("MusicButton").sprite.name);
		Assert.False (Get<AudioSource> ("Music").enabled);
		Assert.Equal ("soundOff", Get<Image> ("SoundButton").sprite.name);
		Assert.False (Get<AudioSource> ("ClickSound").enabled);
		Do ("SoundControllerButton");
		Assert.Equal ("ON", PlayerPrefs.GetString ("SoundStatus"));
		Assert.True (Get<AudioSource> ("CheerSound").enabled);
		// The race scene follows the saved setting: music stays off once the wait lets the queued
		// load take effect.
		Do ("touramentButton", "TournamentNextButton", "wait 0.1");
		Assert.False (Get<AudioSource> ("Music").enabled);
	}

	[Fact]
	public void QuitPromptMorePageAndBack ()
	{
		Start ();
		Do ("SettingsPanel", "BackButton");
		Assert.True (Shown ("MainPanel"));
		// Escape on the main panel opens the quit prompt rather than quitting at once.
		Do ("key Escape");
		Assert.True (Shown ("QuitPanel"));
		Do ("NoButton");
		Assert.False (Shown ("QuitPanel"));
		Do ("PlayButton", "wait 4.1", "touramentButton", "ModeNextButton", "BackButton");
		Assert.True (Shown ("ModeSelectionPanel"));
		Do ("key Escape");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/dev", Output (() => Do ("MoreButton")));
		// The quit prompt's YesButton ends the run, which is seen through the host's quit flag.
		Do ("key Escape", "YesButton");
		Assert.True (Host.quit);
	}

	[Fact]
	public void ModeChoiceOpensPracticeOrTeamChoice ()
	{
		Start ();
		Do ("PlayButton", "wait 4.1", "touramentButton");
		// The glow is moved onto the chosen mode's button, so the two positions match.
		Assert.Equal (At ("Tournament"), At ("ModeGlow"));
		Do ("ModeNextButton");
		Assert.True (Shown ("NationalityPanel"));
		Assert.False (Shown ("ModeSelectionPanel"));
		// Career also goes through the team choice; practice skips it and loads its own scene.
		Do ("NationalityBackButton", "carrerButton", "ModeNextButton");
		Assert.True (Shown ("NationalityPanel"));
		Do ("NationalityBackButton", "practiceButton", "ModeNextButton", "wait 0.1");
		Assert.Equal ("Practice", Scene);
	}

	[Fact]
	public void TeamChoiceSetsGlowTeamsAndSkinAndBackResetsToGermany ()
	{
		Start ();
		Do ("touramentButton", "ModeNextButton", "NationalityButton France");
		Assert.Equal (At ("France"), At ("NationalityGlow"));
		// France sets the pair to 6 and 7, while the first-run pair checked after Back is 0 and 1.
		Assert.Equal ((6, 7), (UIhandler.nationalitySelected, UIhandler.opponentNationalitySelected));
		// Every one of the menu's body parts takes a material named after the chosen team.
		Assert.All (Menu.bodyParts, p => Assert.Equal ("France", p.GetComponent<SkinnedMeshRenderer> ().material.name));
		Do ("NationalityBackButton");
		Assert.Equal ("Germany", UIhandler.nationality);
		Assert.Equal ((0, 1), (UIhandler.nationalitySelected, UIhandler.opponentNationalitySelected));
		Assert.Equal (Menu.nationalityButtons [0].transform.position, Menu.nationalityGlow.transform.position);
	}

	[Fact]
	public void RewardedVideoUnlocksALockedTeam ()
	{
		Start ();
		Do ("touramentButton", "ModeNextButton");
		// Index 3 of the lock buttons belongs to the Korean team, as the KoreanLockButton press
		// and the saved status below show.
		GameObject koreaLock = Menu.lockButton [3];
		Assert.True (koreaLock.activeInHierarchy);
		Do ("KoreanLockButton");
		Assert.True (Shown ("WatchVideoPanel"));
		// Watching the rewarded video unlocks the team at once and stores the unlock in
		// PlayerPrefs.
		Do ("ShowRewardedUnityADS");
		Assert.False (koreaLock.activeSelf);
		Assert.False (Shown ("WatchVideoPanel"));
		Assert.Equal ("UnLocked", PlayerPrefs.GetString ("KoreanLockStatus"));
	}

	[Fact]
	public void TournamentWinAdvancesTheBracketAndDrawsTheNextOpponent ()
	{
		Start ();
		Do ("touramentButton", "ModeNextButton", "nationalityNext");
		// With Germany kept as the team, the glow starts on Germany's first-round slot.
		Assert.Equal (At ("Round1 Germany"), At ("TournamentGlow"));
		Do ("TournamentNextButton", "wait 0.1");
		CostumeManager costumes = Get<CostumeManager> ("CostumeManager");
		Assert.Equal ("Germany", costumes.playerForwardBodyparts [0].GetComponent<SkinnedMeshRenderer> ().material.name);
		Assert.Equal ("Japan", costumes.opponentForwardBodyparts [0].GetComponent<SkinnedMeshRenderer> ().material.name);
		// 200 is the quarterfinal distance; later rounds use longer races, as the draw rule test
		// shows.
		Assert.Equal (0.0065f, OpponentControl.maxSpeed);
		Assert.Equal (200, Get<OpponentControl> ("Opponent").totalDistance);
		SwimWell (11);
		Assert.True (Shown ("WinPanel"));
		// The victory animation and the dummy camera start after a delay, so the test waits 3
		// seconds before checking them.
		Do ("wait 3");
		Assert.Equal ("Victory", Get<Animation> ("Dummy").clip);
		Assert.True (Get<Animator> ("DummyCamera").enabled);

		Do ("NextButton", "wait 0.1");
		Assert.True (Shown ("TournamentPanel"));
		Assert.Equal ("SemiFinal", PlayerPrefs.GetString ("tournament_Stage"));
		Assert.Equal ("Germany", Get<Image> ("Quarterfinal1").sprite.name);
		Assert.Equal (At ("Quarterfinal1"), At ("TournamentGlow"));
		// The other quarterfinals are drawn after a delay. After 5 seconds no slot still shows the
		// empty box sprite, and the player's next opponent is the drawn winner of the second
		// group.
		Do ("wait 5");
		Assert.DoesNotContain (Menu.quaterfinalistTeams, t => t.sprite.name == "box");
		Assert.Equal (PlayerPrefs.GetString ("QuarterFinal2_WinnerName"), UIhandler.opponentNationalitySelected.ToString ());

		// Escape on the tournament panel asks before dropping progress. Confirming clears the
		// bracket both on screen and in PlayerPrefs, then returns to the team choice.
		Do ("key Escape");
		Assert.True (Shown ("ProgressLostPanel"));
		Do ("ProgressLostYesButton");
		Assert.True (Shown ("NationalityPanel"));
		Assert.All (Menu.quaterfinalistTeams, t => Assert.Equal ("box", t.sprite.name));
		Assert.Equal ("box", PlayerPrefs.GetString ("QuarterFinal1_WinnerName"));
		Do ("nationalityNext", "TournamentNextButton", "wait 0.1");
		// The next race is a quarterfinal again, at 200.
		Assert.Equal (200, Get<OpponentControl> ("Opponent").totalDistance);
	}

	[Fact]
	public void CareerLevelClearedOpensTheNextLevel ()
	{
		Start ();
		Do ("carrerButton", "ModeNextButton", "nationalityNext");
		Assert.True (Shown ("LevelSelectionPanel"));
		Do ("LevelSelectionNextButton", "wait 0.1");
		// Level 1 is a 200 meter race, and time stays stopped while its description panel is up.
		Assert.Equal ("200 Meter", Get<Text> ("Laps").text);
		Assert.Equal (0, Time.timeScale);
		Do ("TapHereButton", "PauseButton");
		Assert.True (Shown ("PausePanel"));
		// Restart reloads the level, so its description panel comes back.
		Do ("RestartButton", "wait 0.1");
		Assert.True (Shown ("DescriptionPanel"));
		Do ("TapHereButton", "PauseButton", "ResumeButton");
		Assert.False (Shown ("PausePanel"));
		SwimWell (11);
		Assert.True (Shown ("CompletedPanel"));
		// Finishing first clears level 1, which stores 1 and lets NextButton move the selection
		// and the glow to level 2.
		Assert.Equal ("1/7", Get<Text> ("Position").text);
		Assert.Equal (1, PlayerPrefs.GetInt ("maxClearedLevel"));
		Do ("NextButton", "wait 0.1");
		Assert.Equal (At ("Level2"), At ("LevelGlow"));
		Assert.Equal (2, UIhandler.levelSelected);
	}

	[Fact]
	public void PracticeEndsAfterThePlayersSecondLap ()
	{
		Start ();
		Do ("ModeNextButton", "wait 0.1");
		GameObject[] swimmers = Get<PracticeCharacterSelector> ("PracticeCharacterSelector").characters;
		// Exactly one practice swimmer is the player: it carries PlayerControl but no
		// OpponentControl, and the arrow and the main camera are both parented to it.
		GameObject player = Assert.Single (swimmers, s => s.GetComponent<PlayerControl> () != null);
		Assert.Null (player.GetComponent<OpponentControl> ());
		Assert.Same (player.transform, GameObject.Find ("Arrow").transform.parent);
		Assert.Same (player.transform, GameObject.Find ("Main Camera").transform.parent);
		// Practice ends on the player's second lap: 20 seconds of good swimming are not enough,
		// but 3 more are. Time stops when the end panel shows.
		SwimWell (20);
		Assert.False (Shown ("PracticeEndPanel"));
		SwimWell (3);
		Assert.True (Shown ("PracticeEndPanel"));
		Assert.Equal (0, Time.timeScale);
		Do ("NextButton", "wait 0.1");
		Assert.True (Shown ("ModeSelectionPanel"));

		// Left at the needle's floor, the player is still swimming when every rival has stopped.
		Do ("ModeNextButton", "wait 30");
		Transform[] rivals = Get<PracticeCharacterSelector> ("PracticeCharacterSelector").characters
			.Where (s => s.GetComponent<OpponentControl> () != null).Select (s => s.transform).ToArray ();
		float[] stopped = rivals.Select (r => r.position.z).ToArray ();
		Do ("wait 1");
		Assert.Equal (stopped, rivals.Select (r => r.position.z));
	}

	[Fact]
	public void PlayButtonShowsTheLoadingScreenWithAnAdThenModeChoice ()
	{
		Start ();
		// PlayButton loads the loading scene, which shows a Unity Ads video within its first
		// second. About four seconds in, it returns to the menu with mode choice already open.
		Do ("PlayButton", "wait 0.1");
		Assert.Equal ("Loading", Scene);
		Assert.Contains ("Unity Ads video shown", Output (() => Do ("wait 1")));
		Do ("wait 3");
		Assert.Equal ("MainMenu", Scene);
		Assert.True (Shown ("ModeSelectionPanel"));
		Assert.False (Shown ("MainPanel"));
	}

	[Fact]
	public void DecorSwimmersTurnAndDiveAndTheCameraSwitches ()
	{
		Start ();
		// The menu's decor swimmers follow a timeline: the forward swimmer is turning back by 4.5
		// seconds, the backward one is swimming two seconds later, and the menu swimmer moves
		// toward lower z.
		Do ("wait 4.5");
		Assert.Equal ("TURNING BACK", Get<Animation> ("Forward").clip);
		Do ("wait 2");
		Assert.Equal ("swiming loop", Get<Animation> ("Backward").clip);
		float z = At ("MenuSwimmer").z;
		Do ("wait 0.5");
		Assert.True (At ("MenuSwimmer").z < z);

		// PlayButton makes the diver leave its parent and swim into positive z.
		Do ("PlayButton", "wait 0.5");
		Assert.Equal ("swiming loop", Get<Animation> ("Diver").clip);
		Assert.Null (GameObject.Find ("Diver").transform.parent);
		Assert.True (At ("Diver").z > 0);

		// In the race, each press of ChangeCameraButton swaps between the main camera and the
		// front camera.
		Do ("wait 4", "touramentButton", "TournamentNextButton", "wait 0.1", "ChangeCameraButton");
		Assert.True (Shown ("Front Camera"));
		Assert.False (Shown ("Main Camera"));
		Do ("ChangeCameraButton");
		Assert.True (Shown ("Main Camera"));
	}
}
