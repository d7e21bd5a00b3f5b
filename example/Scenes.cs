// The game's five scenes in build order, made in code as the editor would have saved them: just the
// objects the scripts reference, their fields set as in the inspector, and the defaults a player
// first sees. Two units are 100 metres; speeds are units a frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The index in this array is the scene number: LoadScene(0) builds MainMenu and 4 builds
	/// Loading. Each build runs after the previous scene's objects are cleared.
	/// </summary>
	public static readonly (string name, Action build)[] buildSettings = {
		("MainMenu", MainMenu), ("Tournament", Tournament), ("Practice", Practice), ("Career", Career), ("Loading", Loading)
	};

	/// <summary>
	/// One pool length is 2 units, which at 50 metres a unit is 100 metres. A speed of 0.01 units a
	/// frame is 0.5 metres a frame.
	/// </summary>
	const float poolLength = 2, metersPerUnit = 50;
	/// <summary>
	/// Flags, suits and nationality buttons are all made from this list in this order, so they
	/// share indices.
	/// </summary>
	static readonly string[] teams = { "Germany", "Japan", "China", "India", "Pakistan", "Korea", "France", "USA" };

	/// <summary>
	/// Holds the pieces Swim makes for one swimmer, so each scene can hand them to its scripts.
	/// </summary>
	class Swimmer
	{
		public GameObject root, forward, backward, splashes, splashes2;
		public GameObject[] forwardParts, backwardParts;
	}

	static void MainMenu ()
	{
		// One placeholder sprite fills the empty bracket slots and also serves as the question
		// mark.
		Sprite box = new Sprite { name = "box" };
		Sprite[] flags = teams.Select (t => new Sprite { name = t }).ToArray ();
		GameObject canvas = Ui ("Canvas", null);
		UIhandler ui = Obj ("UIhandler", null).AddComponent<UIhandler> ();
		ui.mainPanel = Ui ("MainPanel", canvas);
		ui.quitPanel = Ui ("QuitPanel", canvas, active: false);
		ui.settingsPanel = Ui ("SettingsPanel", canvas, active: false);
		ui.soundButton = Image ("SoundButton", ui.settingsPanel, null, -100).gameObject;
		ui.soundButton.AddComponent<Button> ();
		ui.musicButton = Image ("MusicButton", ui.settingsPanel, null, 100).gameObject;
		ui.soundOnImage = new Sprite { name = "soundOn" };
		ui.soundOffImage = new Sprite { name = "soundOff" };
		ui.musicOnImage = new Sprite { name = "musicOn" };
		ui.musicOffImage = new Sprite { name = "musicOff" };

		ui.modeSelectionPanel = Ui ("ModeSelectionPanel", canvas, active: false);
		// Mode buttons sit at x -200, 0 and 200 for Practice, Tournament and Career, and the glow
		// starts at -200 over Practice.
		ui.modeSelectionButtons = new[] { "Practice", "Tournament", "Career" }.Select ((m, i) => Ui (m, ui.modeSelectionPanel, 200 * i - 200, 0)).ToArray ();
		ui.modeGlow = Ui ("ModeGlow", ui.modeSelectionPanel, -200);

		ui.nationalityPanel = Ui ("NationalityPanel", canvas, active: false);
		// Team i sits at x 100 * i - 350, from Germany at -350 to USA at 350. The glow starts at
		// -350 over Germany.
		ui.nationalityButtons = teams.Select ((t, i) => Image (t, ui.nationalityPanel, flags [i], 100 * i - 350).gameObject).ToArray ();
		// Skip(2) gives locks to the last six teams, China through USA, each one a child of its
		// button.
		ui.lockButton = ui.nationalityButtons.Skip (2).Select (b => Ui ("Lock", b)).ToArray ();
		ui.nationalityGlow = Ui ("NationalityGlow", ui.nationalityPanel, -350);
		ui.watchVideoPanel = Ui ("WatchVideoPanel", canvas, active: false);
		ui.noVideoAvailblePanel = Ui ("NoVideoPanel", canvas, active: false);

		ui.tournamentPanel = Ui ("TournamentPanel", canvas, active: false);
		// The bracket runs left to right in columns at x -300, -100, 100 and 300. Eight
		// first-round flags sit at y 350 down to -350, four quarterfinal slots at 300, 100, -100
		// and -300, two semifinal slots at 200 and -200, and the final at y 0.
		ui.baseTeams = teams.Select ((t, i) => Image ("Round1 " + t, ui.tournamentPanel, flags [i], -300, 350 - 100 * i)).ToArray ();
		ui.quaterfinalistTeams = Enumerable.Range (0, 4).Select (i => Image ("Quarterfinal" + (i + 1), ui.tournamentPanel, box, -100, 300 - 200 * i)).ToArray ();
		ui.semiFinalistTeams = Enumerable.Range (0, 2).Select (i => Image ("Semifinal" + (i + 1), ui.tournamentPanel, box, 100, 200 - 400 * i)).ToArray ();
		ui.finalist = Image ("Final", ui.tournamentPanel, box, 300);
		ui.tournamentGlow = Ui ("TournamentGlow", ui.tournamentPanel, active: false);
		ui.waitingPanel = Ui ("WaitingPanel", canvas, active: false);
		ui.progressLostPanel = Ui ("ProgressLostPanel", canvas, active: false);

		ui.levelSelectionPanel = Ui ("LevelSelectionPanel", canvas, active: false);
		// Levels 1 to 8 sit at x -350 to 350 in steps of 100, and the glow starts over Level1.
		ui.levelSelectionButtons = Enumerable.Range (1, 8).Select (l => Ui ("Level" + l, ui.levelSelectionPanel, 100 * l - 450)).ToArray ();
		ui.levelGlow = Ui ("LevelGlow", ui.levelSelectionPanel, -350);
		ui.levelSelectionLockButton = Ui ("LevelLock", ui.levelSelectionPanel, active: false);

		ui.questionMark = box;
		ui.allTeams = flags;
		ui.musicController = Music ();
		ui.ClickAudioScoure = Obj ("ClickSound", null).AddComponent<AudioSource> ();
		ui.cheerAudioSource = Obj ("CheerSound", null).AddComponent<AudioSource> ();
		ui.mainCamera = Obj ("Main Camera", null);
		ui.modeCam = Obj ("Mode Camera", null, active: false);
		ui.playerSkins = Skins ();
		ui.adsManager = Obj ("AdsManager", null);
		// The ads object is given the handler's own object.
		ui.adsManager.AddComponent<RewardedUnityvideo> ().uiManager = ui.gameObject;

		// The menu swimmer wears suit 0, the first team's.
		Swimmer swimmer = Swim ("MenuSwimmer", Pool (), 0, ui.playerSkins [0]);
		ui.bodyParts = swimmer.forwardParts;
		MainMenuSwiming swim = swimmer.root.AddComponent<MainMenuSwiming> ();
		swim.playerForward = swimmer.forward;
		swim.playerBackward = swimmer.backward;
		// 0.01 units a frame is 0.5 metres a frame.
		swim.MainMenuSpeed = 0.01f;
		swim.swimSplashes = swimmer.splashes;
		swim.swimSplashes2 = swimmer.splashes2;
	}

	static void Tournament ()
	{
		GameObject canvas = Ui ("Canvas", null);
		SwinMeterHandler meter = Meter (canvas);
		GameObject pool = Pool ();
		// The player swims in lane x 0 and the opponent in lane x 1.
		Swimmer player = Swim ("Player", pool, 0), opponent = Swim ("Opponent", pool, 1);
		Player (player, meter);
		// The opponent's practice speed is 0 in this scene.
		Opponent (opponent, 0);
		// The victory dummy starts inactive at z -1, and UIManager turns it on after a win.
		GameObject dummy = Obj ("Dummy", null, 0, 0, -1, false);
		dummy.AddComponent<Animation> ();
		DummyHandler victory = dummy.AddComponent<DummyHandler> ();
		victory.dummyCam = Obj ("DummyCamera", dummy, 0, 1, -2);
		// Disabled, so Look lists the camera without "animator on".
		victory.dummyCam.AddComponent<Animator> ().enabled = false;

		CostumeManager costumes = Obj ("CostumeManager", null).AddComponent<CostumeManager> ();
		costumes.costumes = Skins ();
		costumes.playerForwardBodyparts = player.forwardParts;
		costumes.playerBackwardBodyparts = player.backwardParts;
		// The dummy's parts get no suit here.
		costumes.dummyPlayerBodyParts = Parts (dummy, null);
		costumes.opponentForwardBodyparts = opponent.forwardParts;
		costumes.opponentBackwardBodyparts = opponent.backwardParts;

		UIManager ui = Obj ("UIManager", null).AddComponent<UIManager> ();
		ui.winPanel = Ui ("WinPanel", canvas, active: false);
		ui.losePanel = Ui ("LosePanel", canvas, active: false);
		ui.player = player.root;
		ui.opponent = opponent.root;
		ui.dummy = dummy;
		Cameras ();
		Music ();
		Obj ("TimeScaleReset", null).AddComponent<TimeScaleReset> ();
	}

	static void Practice ()
	{
		GameObject canvas = Ui ("Canvas", null);
		SwinMeterHandler meter = Meter (canvas);
		GameObject pool = Pool ();
		PracticeCharacterSelector selector = Obj ("PracticeCharacterSelector", null).AddComponent<PracticeCharacterSelector> ();
		selector.characters = new GameObject [8];
		selector.arrows = new GameObject [8];
		for (int i = 0; i < 8; i++) {
			// Lanes i - 3.5 put the eight swimmers at x -3.5 to 3.5, centred on 0.
			Swimmer swimmer = Swim ("Swimmer" + (i + 1), pool, i - 3.5f);
			// Speeds rise by 0.0002 a lane, from 0.006 for Swimmer1 to 0.0074 for Swimmer8.
			Opponent (swimmer, 0.006f + 0.0002f * i);
			// Each swimmer carries an opponent control and a disabled player control. All eight
			// player controls share the one meter's button and needle.
			Player (swimmer, meter).enabled = false;
			selector.characters [i] = swimmer.root;
			// Each arrow sits one unit above its swimmer and starts hidden.
			selector.arrows [i] = Obj ("Arrow", swimmer.root, 0, 1, 0, false);
		}
		selector.mainCamera = Cameras ();
		UIManager ui = Obj ("UIManager", null).AddComponent<UIManager> ();
		ui.practiceEndPanel = Ui ("PracticeEndPanel", canvas, active: false);
		Music ();
		Obj ("TimeScaleReset", null).AddComponent<TimeScaleReset> ();
	}

	static void Career ()
	{
		GameObject canvas = Ui ("Canvas", null);
		CarrerModeManager career = Obj ("CarrerModeManager", null).AddComponent<CarrerModeManager> ();
		career.gamePlayPanel = Ui ("GamePlayPanel", canvas);
		// Alpha 0 leaves the gameplay panel, with its texts and meter, active but fully
		// transparent.
		career.gamePlayPanel.AddComponent<CanvasGroup> ().alpha = 0;
		career.positionText = Text ("Position", career.gamePlayPanel);
		career.totalDistanceText = Text ("TotalDistance", career.gamePlayPanel);
		career.currentDistance = Text ("CurrentDistance", career.gamePlayPanel);
		SwinMeterHandler meter = Meter (career.gamePlayPanel);
		career.pausePanel = Ui ("PausePanel", canvas, active: false);
		career.completedPanel = Ui ("CompletedPanel", canvas, active: false);
		career.failedPanel = Ui ("FailedPanel", canvas, active: false);
		career.descriptionPanel = Ui ("DescriptionPanel", canvas);
		career.lapdescText = Text ("Laps", career.descriptionPanel);
		career.posDescText = Text ("PlaceNeeded", career.descriptionPanel);
		career.difficultyText = Text ("Difficulty", career.descriptionPanel);
		career.musicController = Music ();
		career.ClickAudioScoure = Obj ("ClickSound", null).AddComponent<AudioSource> ();

		GameObject pool = Pool ();
		Swimmer player = Swim ("Player", pool, 0);
		Player (player, meter);
		// Rivals take lanes x 1 to 6 beside the player in lane 0.
		Swimmer[] rivals = Enumerable.Range (1, 6).Select (i => Swim ("Opponent" + i, pool, i)).ToArray ();
		// Rivals stop once past the level's distance, and places compare distances: at each level
		// these speeds stop every rival beyond where a player at minSpeed first passes it.
		float[] speeds = { 0.006f, 0.0062f, 0.0065f, 0.0066f, 0.0068f, 0.007f };
		for (int i = 0; i < 6; i++)
			Opponent (rivals [i], speeds [i]);
		career.player = player.root;
		career.opponents = rivals.Select (r => r.root).ToArray ();
		career.costumes = Skins ();
		career.playerBodyParts = player.forwardParts;
		career.playerBackwardBodyParts = player.backwardParts;
		career.opponent1BodyParts = rivals [0].forwardParts;
		career.opponent2BodyParts = rivals [1].forwardParts;
		career.opponent3BodyParts = rivals [2].forwardParts;
		career.opponent4BodyParts = rivals [3].forwardParts;
		career.opponent5BodyParts = rivals [4].forwardParts;
		career.opponent6BodyParts = rivals [5].forwardParts;
		career.opponent1BackwardBodyParts = rivals [0].backwardParts;
		career.opponent2BackwardBodyParts = rivals [1].backwardParts;
		career.opponent3BackwardBodyParts = rivals [2].backwardParts;
		career.opponent4BackwardBodyParts = rivals [3].backwardParts;
		career.opponent5BackwardBodyParts = rivals [4].backwardParts;
		career.opponent6BackwardBodyParts = rivals [5].backwardParts;
		Cameras ();
	}

	static void Loading ()
	{
		Obj ("LoadingScreen", null).AddComponent<LoadingSceneScript> ();
		GameObject water = Obj ("Water", null);
		// The water's box, 20 wide, 1 high and 20 deep, is centred on the origin.
		water.tag = "waterPlane";
		water.AddComponent<Collider> ().size = new Vector3 (20, 1, 20);
		// The diver sits on the board at y 0.2, and its collider has size zero, a point. Since 0.2
		// is within the water box's half-height of 0.5, the next frame's trigger pass finds diver
		// and water overlapping and calls OnTriggerEnter on both.
		GameObject diver = Obj ("Diver", Obj ("DivingBoard", null, 0, 0.2f, 0));
		diver.AddComponent<Collider> ();
		diver.AddComponent<Animation> ();
		diver.AddComponent<OpponentAI> ();
	}

	static GameObject Obj (string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true, bool ui = false)
	{
		// Passing RectTransform makes the object build a RectTransform, which marks it as a UI
		// object.
		GameObject o = ui ? new GameObject (name, typeof (RectTransform)) : new GameObject (name);
		// The parent is set first, so the x, y and z given below are local to it.
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3 (x, y, z);
		// Lookups by Find and the loop's updates skip an object left inactive here, and Look omits
		// it, until something activates it.
		o.SetActive (active);
		return o;
	}

	static GameObject Ui (string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		// UI objects always sit at z 0.
		return Obj (name, parent, x, y, 0, active, true);
	}

	static Image Image (string name, GameObject parent, Sprite sprite, float x = 0, float y = 0)
	{
		Image image = Ui (name, parent, x, y).AddComponent<Image> ();
		image.sprite = sprite;
		return image;
	}

	static Text Text (string name, GameObject parent)
	{
		return Ui (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// One swimsuit per team, in team order.
	/// </summary>
	static Material[] Skins ()
	{
		return teams.Select (t => new Material { name = t }).ToArray ();
	}

	static GameObject Music ()
	{
		GameObject music = Obj ("Music", null);
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicController> ();
		return music;
	}

	/// <summary>
	/// The main and front cameras and their switch; answers the main camera.
	/// </summary>
	static GameObject Cameras ()
	{
		CamManager cameras = Obj ("CamManager", null).AddComponent<CamManager> ();
		// The main camera sits at (0, 2, -3), behind and above the start. The front camera sits at
		// z poolLength + 3 = 5, past the far wall, and starts inactive.
		cameras.mainCamera = Obj ("Main Camera", null, 0, 2, -3);
		cameras.FrontCamera = Obj ("Front Camera", null, 0, 2, poolLength + 3, false);
		return cameras.mainCamera;
	}

	/// <summary>
	/// Walls with triggers at both ends of the pool; swimmers start at z 0, just clear of the near one.
	/// A length is a little over 100 metres, so a race's distance is reached just before a wall.
	/// </summary>
	static GameObject Pool ()
	{
		GameObject pool = Obj ("Pool", null);
		// The near wall's box spans z -1.01 to -0.01, so a swimmer's point collider at z 0 is just
		// outside it.
		Obj ("StartingPoint", pool, 0, 0, -0.51f).AddComponent<Collider> ().size = new Vector3 (20, 20, 1);
		// The far wall spans z 2.01 to 3.01, so a swimmer enters it past z 2.01 (100.5 metres),
		// while 100 metres is reached at z 2. Both walls are 20 wide, covering lanes from x -10 to
		// 10.
		Obj ("EndingPoint", pool, 0, 0, poolLength + 0.51f).AddComponent<Collider> ().size = new Vector3 (20, 20, 1);
		return pool;
	}

	static Swimmer Swim (string name, GameObject pool, float lane, Material suit = null)
	{
		// The lane becomes the root's x.
		var s = new Swimmer { root = Obj (name, pool, lane) };
		// A collider of size zero, a point at the swimmer's position, for the wall triggers.
		s.root.AddComponent<Collider> ();
		// Each 0.01 unit the swimmer moves along z counts as 0.5 metres.
		s.root.AddComponent<SwimingPositionManager> ().metersPerUnit = metersPerUnit;
		s.forward = Obj ("Forward", s.root);
		s.forward.AddComponent<Animation> ();
		s.forwardParts = Parts (s.forward, suit);
		// Forward is shown at first. The backward model and both splash objects start inactive.
		s.backward = Obj ("Backward", s.root, active: false);
		s.backward.AddComponent<Animation> ();
		s.backwardParts = Parts (s.backward, suit);
		s.splashes = Obj ("Splashes", s.root, active: false);
		s.splashes2 = Obj ("Splashes2", s.root, active: false);
		return s;
	}

	static GameObject[] Parts (GameObject model, Material suit)
	{
		// Four parts per model, each with its own renderer carrying the suit. A null suit leaves
		// the material unset.
		return new[] { "Body", "Arms", "Legs", "Cap" }.Select (p => {
			GameObject part = Obj (p, model);
			part.AddComponent<SkinnedMeshRenderer> ().material = suit;
			return part;
		}).ToArray ();
	}

	static SwinMeterHandler Meter (GameObject parent)
	{
		SwinMeterHandler meter = Ui ("Meter", parent).AddComponent<SwinMeterHandler> ();
		// The needle sits at x -140 and the button at y -100, both inside the meter.
		meter.needle = Ui ("Needle", meter.gameObject, -140);
		meter.meterHandlerButton = Ui ("MeterButton", meter.gameObject, 0, -100);
		// Host's press and release reach this handler by the object name MeterButton.
		meter.meterHandlerButton.AddComponent<UIinput> ();
		return meter;
	}

	/// <summary>
	/// In the good zone the player outswims every opponent; at the floor, every opponent outswims it.
	/// </summary>
	static PlayerControl Player (Swimmer s, SwinMeterHandler meter)
	{
		PlayerControl player = s.root.AddComponent<PlayerControl> ();
		s.root.AddComponent<AudioSource> ();
		player.meterHandlerButton = meter.meterHandlerButton;
		player.needle = meter.needle;
		player.playerForward = s.forward;
		player.playerBackward = s.backward;
		// In metres a frame, max 0.008 is 0.4 and min 0.005 is 0.25. Opponents run from 0.006
		// (0.3) up to 0.0074 in practice and 0.007 in career.
		player.maxSpeed = 0.008f;
		player.minSpeed = 0.005f;
		player.diveSound = new AudioClip { name = "dive" };
		player.diveBack = new AudioClip { name = "diveBack" };
		// The swim sound object starts inactive.
		player.swimAudioSource = Obj ("SwimSound", s.root, active: false);
		player.swimAudioSource.AddComponent<AudioSource> ();
		// A single dive splash, which also starts inactive.
		player.splashEffect = new[] { Obj ("DiveSplash", s.root, active: false) };
		player.swimSplashes = s.splashes;
		player.swimSplashes2 = s.splashes2;
		return player;
	}

	static void Opponent (Swimmer s, float speed)
	{
		OpponentControl opponent = s.root.AddComponent<OpponentControl> ();
		opponent.playerForward = s.forward;
		opponent.playerBackward = s.backward;
		// The speed goes into practiceModeSpeed in every scene, tournament and career included.
		opponent.practiceModeSpeed = speed;
		opponent.swimSplashes = s.splashes;
		opponent.swimSplashes2 = s.splashes2;
	}
}
