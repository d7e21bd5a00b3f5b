/*
 * Runs the main menu scene, where the player picks a mode (practice, tournament or career), a team
 * and a level, and the menu then loads another scene by build index. Panels are switched with
 * SetActive, and several methods decide what to do from which panel is currently active. Choices
 * are kept in static fields, which keep their values across scene loads, and the static from*
 * flags tell Start which panel to reopen when this scene loads again. Tournament progress lives in
 * PlayerPrefs as a stage key plus six winner keys, each holding "box" or a team index. Start,
 * ShowWaitingPanel and the two Generate methods advance these keys and draw them into the bracket
 * images.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Monetization;

/// <summary>
/// Unity calls Awake, Start and LateUpdate. Nothing in this class calls the public methods, and
/// they have the shape of UI button handlers. The Invoke calls name their target methods by string,
/// so those methods must keep their exact names.
/// </summary>
public class UIhandler : MonoBehaviour
{

    [Header("Main Menu UI Panels")]
    public GameObject mainPanel;
    /// <summary>
    /// LateUpdate and BackButton test these panels' activeInHierarchy in a fixed order. That order
    /// decides which panel Escape or Back closes when more than one is open.
    /// </summary>
    public GameObject quitPanel,settingsPanel,modeSelectionPanel,tournamentPanel,nationalityPanel,waitingPanel,progressLostPanel,watchVideoPanel,levelSelectionPanel,noVideoAvailblePanel;

    /// <summary>
    /// Index of the player's team in allTeams, playerSkins, nationalityButtons and baseTeams: 0
    /// Germany, 1 Japan, 2 China, 3 India, 4 Pakistan, 5 Korea, 6 France, 7 USA, as
    /// NationalityButton assigns them.
    /// </summary>
    public static int nationalitySelected;
    /// <summary>
    /// Index of the opposing team, in the same order. Choosing a team sets it to the other team of
    /// the player's pair (0↔1, 2↔3, 4↔5, 6↔7). The bracket generators later overwrite it with a
    /// drawn winner.
    /// </summary>
    public static int opponentNationalitySelected;

    public GameObject adsManager;

    [Header("Lock Button")]
    public GameObject[] lockButton;
    /// <summary>
    /// One overlay on the level panel, shown by LevelSelectionButton when the tapped level cannot
    /// be reached yet.
    /// </summary>
    public GameObject levelSelectionLockButton;

    [Header("All Teams Images")]
    public Image[] baseTeams;

   [Header("Quaterfinalists Teams Images")]
    public Image[] quaterfinalistTeams;

   [Header("Semifinalist Teams Images")]
    public Image[] semiFinalistTeams;

   [Header("Finalist Image")]
    public Image finalist;

   [Header("Selection Buttons")]
    public GameObject[] nationalityButtons;
    /// <summary>
    /// modeSelectionButtons is indexed 0 practice, 1 tournament, 2 career. levelSelectionButtons is
    /// indexed by level minus one, so button 3 stands for level 4.
    /// </summary>
    public GameObject[] modeSelectionButtons,levelSelectionButtons;

    [Header("Glow Image")]
    public GameObject tournamentGlow;
    /// <summary>
    /// A glow is moved by copying the chosen button's localPosition. localPosition is relative to
    /// the parent, so a glow lines up with a button only when both sit in the same parent space.
    /// </summary>
    public GameObject nationalityGlow,modeGlow,levelGlow;

   [Header("Null State Image")]
    public Sprite questionMark;

    [Header("All Team Sprites")]
    public Sprite[] allTeams;

    [Header("Sounds And Music Section")]
    public GameObject soundButton;
    public GameObject musicButton;
    public Sprite soundOnImage;
    public Sprite soundOffImage;

    public Sprite musicOnImage;
    public Sprite musicOffImage;

    /// <summary>
    /// The music AudioSource is enabled or disabled, not paused, according to the "MusicStatus"
    /// preference.
    /// </summary>
    public GameObject musicController;
    /// <summary>
    /// The click and cheer sources are switched together according to the "SoundStatus" preference.
    /// </summary>
    public AudioSource ClickAudioScoure;
    public AudioSource cheerAudioSource;

    [Header("Extras")]
    public GameObject mainCamera;

    [Header("Extras")]
    public GameObject modeCam;

    [Header("Player Extras")]
    public GameObject[] bodyParts;

    /// <summary>
    /// One skin per team, in team-index order.
    /// </summary>
    public Material[] playerSkins;

   

    /// <summary>
    /// Chosen career level, from 1 to 8. Start's fresh-entry branch sets it to 1; otherwise it
    /// keeps its last value because it is static.
    /// </summary>
    public static int levelSelected;

    /// <summary>
    /// Chosen team name. The team-name switches compare against eight exact labels, and any other
    /// value matches no case. Many paths reset it to "Germany" along with the glow and both
    /// indices.
    /// </summary>
    public static string nationality = null;

    /// <summary>
    /// Holds "practice", "tournament" or "carrer". ModeNextButton and nationalityNext compare it by
    /// exact string, so the spelling must match on both sides.
    /// </summary>
    public static string modeSelected;

    /// <summary>
    /// Set by the lock buttons; no method in this class reads it.
    /// </summary>
    public static string lockNationSelected;

    /// <summary>
    /// These static flags choose how Start restores the menu. Start resets fromNextButton,
    /// fromRestartButton, fromCarrerNextButton, fromPracticeNextButton and fromLoadingScene after
    /// acting on them.
    /// </summary>
    public static bool fromNextButton;

    /// <summary>
    /// Start checks this only inside its fresh-entry branch, so it stays set while any of the three
    /// next flags is set.
    /// </summary>
    public static bool fromRestartButton;

    /// <summary>
    /// Start tests fromNextButton, then fromCarrerNextButton, then fromPracticeNextButton. Only the
    /// first one that is set gets handled and cleared.
    /// </summary>
    public static bool fromCarrerNextButton;
    public static bool fromPracticeNextButton;

    /// <summary>
    /// Start handles this flag last, after the lock refresh, so it overrides whichever panel an
    /// earlier branch opened and shows mode selection.
    /// </summary>
    public static bool fromLoadingScene;

    private void Awake()
    {
        // Restores normal time. The Invoke delays used in this class run on scaled time and would
        // stall if a previous scene left the scale at zero.
        Time.timeScale = 1;

        // AdsManager.isAdsInitialized is a static flag. It is set before the SDKs are initialised,
        // so later loads of this scene skip InitializeSDKs while it stays true and only fetch ads
        // and show the top banner.
        if(!AdsManager.isAdsInitialized)
        {
            AdsManager.isAdsInitialized = true;
            AdsManager.InitializeSDKs();
            AdsManager.FetchAds();

            AdsManager.ShowBannerAdTop();
        }

        else
        {
            AdsManager.FetchAds();
            AdsManager.ShowBannerAdTop();
        }


    }
    // Start is called before the first frame update
    void Start()
    {
        // Hiding and then showing again leaves the top banner in the same state whichever path led
        // into the scene.
        AdsManager.HideBannerAd();
        AdsManager.ShowBannerAdTop();
        // Fresh entry, with no next flag set. The saved tournament goes back to QuarterFinal with
        // all six winner keys at "box", so any bracket left half done is dropped.
        if (!fromNextButton && !fromCarrerNextButton && !fromPracticeNextButton)
        {
            OpponentControl.maxSpeed = 0.0065f;
            PlayerPrefs.SetString("tournament_Stage", "QuarterFinal");
            PlayerPrefs.SetString("QuarterFinal1_WinnerName", "box");
            PlayerPrefs.SetString("QuarterFinal2_WinnerName", "box");
            PlayerPrefs.SetString("QuarterFinal3_WinnerName", "box");
            PlayerPrefs.SetString("QuarterFinal4_WinnerName", "box");
            PlayerPrefs.SetString("SemiFinal1_WinnerName", "box");
            PlayerPrefs.SetString("SemiFinal2_WinnerName", "box");
            mainPanel.SetActive(true);
            quitPanel.SetActive(false);
            settingsPanel.SetActive(false);
            modeSelectionPanel.SetActive(false);
            tournamentPanel.SetActive(false);
            nationalityPanel.SetActive(false);
            // Mode selection starts on practice; on this path the mode glow is not moved here.
            modeSelected = "practice";
           
            // A restart skips the main panel and opens mode selection directly.
            if (fromRestartButton)
            {
                mainPanel.SetActive(false);
                modeSelectionPanel.SetActive(true);
                fromRestartButton = false;
                nationality = "Germany";

                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[0].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 0;
                opponentNationalitySelected = 1;
            }
            // Blanks every bracket image so it matches the winner keys that were just reset.
            for (int i = 0; i < quaterfinalistTeams.Length; i++)
            {
                quaterfinalistTeams[i].sprite = questionMark;
            }
            for (int i = 0; i < semiFinalistTeams.Length; i++)
            {
                semiFinalistTeams[i].sprite = questionMark;
            }
            finalist.sprite = questionMark;

            // PlayerPrefs.GetString returns an empty string for a missing key, so a fresh install
            // counts as music on. A stored "OFF", or any other text, counts as off.
            if (PlayerPrefs.GetString("MusicStatus") == "ON" || PlayerPrefs.GetString("MusicStatus") == string.Empty)
            {
                musicButton.GetComponent<Image>().sprite = musicOnImage;
                musicController.GetComponent<AudioSource>().enabled = true;
            }
            else
            {
                musicButton.GetComponent<Image>().sprite = musicOffImage;
                musicController.GetComponent<AudioSource>().enabled = false;
            }

            // Same rule as music: "ON" or a missing key enables both sound sources.
            if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
            {
                soundButton.GetComponent<Image>().sprite = soundOnImage;
                ClickAudioScoure.enabled = true;
                cheerAudioSource.enabled = true;
            }
            else
            {
                soundButton.GetComponent<Image>().sprite = soundOffImage;
                ClickAudioScoure.enabled = false;
                cheerAudioSource.enabled = false;

            }
            // Final defaults for fresh entry: level 1, and Germany (0) against Japan (1) with the
            // glow on the first team button. This repeats and overwrites what the restart block
            // just set, with the same values.
            levelSelected = 1;
            nationality = "Germany";

            nationalityGlow.SetActive(true);
            nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[0].GetComponent<RectTransform>().localPosition;
            nationalitySelected = 0;
            opponentNationalitySelected = 1;
        }

        else if (fromNextButton)
        {
            // Return after a won tournament match. Start's reset did not run, so the winner keys
            // saved earlier are still in PlayerPrefs.
            fromNextButton = false;
            mainPanel.SetActive(false);
            tournamentPanel.SetActive(true);
            print(PlayerPrefs.GetString("tournament_Stage"));
            // Moves on one stage: QuarterFinal becomes SemiFinal, and SemiFinal becomes Final. A
            // stored "Final" stays "Final", and any other value matches no case in the switch
            // below.
            if (PlayerPrefs.GetString("tournament_Stage") == "QuarterFinal")
            {
                PlayerPrefs.SetString("tournament_Stage", "SemiFinal");
            }
            else if (PlayerPrefs.GetString("tournament_Stage") == "SemiFinal")
            {
                PlayerPrefs.SetString("tournament_Stage", "Final");
            }
            print(PlayerPrefs.GetString("tournament_Stage"));


            // For the new stage, the player's team is written into its slot of the round just won
            // and saved as its team index, and the glow moves onto that slot.
            switch(PlayerPrefs.GetString("tournament_Stage")){
                case "SemiFinal":
                    // The quarterfinal slot is the team index divided by two. For example, China
                    // (2) goes to slot 1 and "2" is saved under QuarterFinal2_WinnerName. One
                    // second later, ShowWaitingPanel fills the other slots.
                    switch (nationality)
                    {
                        case "Germany":
                            quaterfinalistTeams[0].sprite = allTeams[0];
                            PlayerPrefs.SetString("QuarterFinal1_WinnerName","0");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = quaterfinalistTeams[0].GetComponent<RectTransform>().localPosition;
                            Invoke("ShowWaitingPanel",1f);
                            break;
                        case "Japan":
                            quaterfinalistTeams[0].sprite = allTeams[1];
                            PlayerPrefs.SetString("QuarterFinal1_WinnerName", "1");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = quaterfinalistTeams[0].GetComponent<RectTransform>().localPosition;
                            Invoke("ShowWaitingPanel",1f);
                            break;
                        case "China":
                            quaterfinalistTeams[1].sprite = allTeams[2];
                            PlayerPrefs.SetString("QuarterFinal2_WinnerName", "2");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = quaterfinalistTeams[1].GetComponent<RectTransform>().localPosition;
                            Invoke("ShowWaitingPanel",1f);
                            break;
                        case "India":
                            quaterfinalistTeams[1].sprite = allTeams[3];
                            PlayerPrefs.SetString("QuarterFinal2_WinnerName", "3");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = quaterfinalistTeams[1].GetComponent<RectTransform>().localPosition;
                            Invoke("ShowWaitingPanel",1f);
                            break;
                        case "Pakistan":
                            quaterfinalistTeams[2].sprite = allTeams[4];
                            PlayerPrefs.SetString("QuarterFinal3_WinnerName", "4");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = quaterfinalistTeams[2].GetComponent<RectTransform>().localPosition;
                            Invoke("ShowWaitingPanel",1f);
                            break;
                        case "Korea":
                            quaterfinalistTeams[2].sprite = allTeams[5];
                            PlayerPrefs.SetString("QuarterFinal3_WinnerName", "5");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = quaterfinalistTeams[2].GetComponent<RectTransform>().localPosition;
                            Invoke("ShowWaitingPanel",1f);
                            break;
                        case "France":
                            quaterfinalistTeams[3].sprite = allTeams[6];
                            PlayerPrefs.SetString("QuarterFinal4_WinnerName", "6");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = quaterfinalistTeams[3].GetComponent<RectTransform>().localPosition;
                            Invoke("ShowWaitingPanel",1f);
                            break;
                        case "USA":
                            quaterfinalistTeams[3].sprite = allTeams[7];
                            PlayerPrefs.SetString("QuarterFinal4_WinnerName", "7");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = quaterfinalistTeams[3].GetComponent<RectTransform>().localPosition;
                            Invoke("ShowWaitingPanel",1f);
                            break;
                    }
                    break;
                case "Final":
                     // Teams 0–3 go to semifinal slot 0 under SemiFinal1_WinnerName, and teams 4–7
                     // go to slot 1 under SemiFinal2_WinnerName.
                     switch (nationality)
                    {
                        case "Germany":
                            semiFinalistTeams[0].sprite = allTeams[0];
                            PlayerPrefs.SetString("SemiFinal1_WinnerName", "0");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = semiFinalistTeams[0].GetComponent<RectTransform>().localPosition;

                            break;
                        case "Japan":
                            semiFinalistTeams[0].sprite = allTeams[1];
                            PlayerPrefs.SetString("SemiFinal1_WinnerName", "1");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = semiFinalistTeams[0].GetComponent<RectTransform>().localPosition;

                            break;
                        case "China":
                            semiFinalistTeams[0].sprite = allTeams[2];
                            PlayerPrefs.SetString("SemiFinal1_WinnerName", "2");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = semiFinalistTeams[0].GetComponent<RectTransform>().localPosition;

                            break;
                        case "India":
                            semiFinalistTeams[0].sprite = allTeams[3];
                            PlayerPrefs.SetString("SemiFinal1_WinnerName", "3");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = semiFinalistTeams[0].GetComponent<RectTransform>().localPosition;

                            break;
                        case "Pakistan":
                            semiFinalistTeams[1].sprite = allTeams[4];
                            PlayerPrefs.SetString("SemiFinal2_WinnerName", "4");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = semiFinalistTeams[1].GetComponent<RectTransform>().localPosition;

                            break;
                        case "Korea":
                            semiFinalistTeams[1].sprite = allTeams[5];
                            PlayerPrefs.SetString("SemiFinal2_WinnerName", "5");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = semiFinalistTeams[1].GetComponent<RectTransform>().localPosition;

                            break;
                        case "France":
                            semiFinalistTeams[1].sprite = allTeams[6];
                            PlayerPrefs.SetString("SemiFinal2_WinnerName", "6");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = semiFinalistTeams[1].GetComponent<RectTransform>().localPosition;

                            break;
                        case "USA":
                            semiFinalistTeams[1].sprite = allTeams[7];
                            PlayerPrefs.SetString("SemiFinal2_WinnerName", "7");
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().localPosition = semiFinalistTeams[1].GetComponent<RectTransform>().localPosition;
                            break;
                    }
                    // A newly loaded scene shows only the sprites it was saved with, so all four
                    // quarterfinal winners are redrawn from their keys. Each key must hold a digit
                    // string by now; a key still at "box" makes Int32.Parse throw a
                    // FormatException and ends Start at this point.
                    quaterfinalistTeams[0].sprite = allTeams[Int32.Parse(PlayerPrefs.GetString("QuarterFinal1_WinnerName"))];
                    quaterfinalistTeams[1].sprite = allTeams[Int32.Parse(PlayerPrefs.GetString("QuarterFinal2_WinnerName"))];
                    quaterfinalistTeams[2].sprite = allTeams[Int32.Parse(PlayerPrefs.GetString("QuarterFinal3_WinnerName"))];
                    quaterfinalistTeams[3].sprite = allTeams[Int32.Parse(PlayerPrefs.GetString("QuarterFinal4_WinnerName"))];
                    // One delayed call serves every team case of the Final round.
                    Invoke("ShowWaitingPanel",1f);
                    break;

            }
        }

        else if (fromCarrerNextButton)
        {
            // Return after a career match: the level panel opens with the next level preselected.
            fromCarrerNextButton = false;
            mainPanel.SetActive(false);
            levelSelectionPanel.SetActive(true);

            // A maxClearedLevel k from 1 to 7 selects button k and level k+1, so 3 gives button 3
            // and level 4. A value of 8 stays on the last button at level 8. A 0 (GetInt's default
            // for a missing key) or anything above 8 matches no case, so the glow and
            // levelSelected keep their earlier values.
            switch (PlayerPrefs.GetInt("maxClearedLevel"))
            {
                case 1:
                    levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[1].GetComponent<RectTransform>().transform.localPosition;
                    levelSelected = 2;
                    break;
                case 2:
                    levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[2].GetComponent<RectTransform>().transform.localPosition;
                    levelSelected = 3;
                    break;
                case 3:
                    levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[3].GetComponent<RectTransform>().transform.localPosition;
                    levelSelected = 4;
                    break;
                case 4:
                    levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[4].GetComponent<RectTransform>().transform.localPosition;
                    levelSelected = 5;
                    break;
                case 5:
                    levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[5].GetComponent<RectTransform>().transform.localPosition;
                    levelSelected = 6;
                    break;
                case 6:
                    levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[6].GetComponent<RectTransform>().transform.localPosition;
                    levelSelected = 7;
                    break;
                case 7:
                    levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[7].GetComponent<RectTransform>().transform.localPosition;
                    levelSelected = 8;
                    break;
                case 8:
                    levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[7].GetComponent<RectTransform>().transform.localPosition;
                    levelSelected = 8;
                    break;
            }

        }

        else if(fromPracticeNextButton)
        {
            // Return from practice opens mode selection directly.
            mainPanel.SetActive(false);
            modeSelectionPanel.SetActive(true);
            fromPracticeNextButton = false;

        }

        // Runs on every path through Start and hides the overlays of unlocked nations.
        // ModeNextButton and WatchVideoCrossButton repeat the same six checks, so the key
        // spellings, such as "KoreanLockStatus", must match in all three places.
        if (PlayerPrefs.GetString("ChinaLockStatus") == "UnLocked")
        {
            lockButton[0].SetActive(false);
        }

        if (PlayerPrefs.GetString("IndiaLockStatus") == "UnLocked")
        {
            lockButton[1].SetActive(false);
        }

        if (PlayerPrefs.GetString("PakistanLockStatus") == "UnLocked")
        {
            lockButton[2].SetActive(false);
        }

        if (PlayerPrefs.GetString("KoreanLockStatus") == "UnLocked")
        {
            lockButton[3].SetActive(false);
        }

        if (PlayerPrefs.GetString("FranceLockStatus") == "UnLocked")
        {
            lockButton[4].SetActive(false);
        }

        if (PlayerPrefs.GetString("USALockStatus") == "UnLocked")
        {
            lockButton[5].SetActive(false);
        }

        if(fromLoadingScene)
        {
            mainPanel.SetActive(false);
            modeSelectionPanel.SetActive(true);
            fromLoadingScene = false;
        }
    }

    /// <summary>
    /// Unity reports the Android back button as Escape. Each press handles only the first matching
    /// case in the chain below, so an open nationality panel takes priority over every other panel.
    /// </summary>
    private void LateUpdate()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(nationalityPanel.activeInHierarchy)
            {
                // Unlike BackButton, this also resets the team to Germany and puts the glow back
                // on the first button.
                modeCam.SetActive(false);
                mainCamera.SetActive(true);
                nationalityPanel.SetActive(false);
                watchVideoPanel.SetActive(false);
                noVideoAvailblePanel.SetActive(false);
                modeSelectionPanel.SetActive(true);
                nationality = "Germany";

                nationalityGlow.SetActive(true);
                
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[0].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 0;
                opponentNationalitySelected = 1;
            }

            else if(tournamentPanel.activeInHierarchy && !nationalityPanel.activeInHierarchy)
            {
                // Leaving the bracket only opens a confirmation; ProgressLostYesButton does the
                // actual reset.
                progressLostPanel.SetActive(true);
            }
            else if(modeSelectionPanel.activeInHierarchy)
            {
                // Going back to the main panel resets the mode to practice and moves its glow to
                // match.
                modeSelectionPanel.SetActive(false);
                mainPanel.SetActive(true);
                modeSelected = "practice";
               modeGlow.GetComponent<RectTransform>().localPosition = modeSelectionButtons[0].transform.localPosition;
            }
            else if(levelSelectionPanel.activeInHierarchy)
            {
                // Returns to the nationality panel. Unlike BackButton, this branch leaves the
                // cameras as they are.
                levelSelectionPanel.SetActive(false);
                nationalityPanel.SetActive(true);
            }
            else if(settingsPanel.activeInHierarchy)
            {
                settingsPanel.SetActive(false);
                mainPanel.SetActive(true);
            }
            else if(quitPanel.activeInHierarchy)
            {
                quitPanel.SetActive(false);
                mainPanel.SetActive(true);
            }
            else 
            {
                // With none of the checked panels open, which includes sitting on the main panel,
                // Escape opens the quit prompt.
                quitPanel.SetActive(true);
                mainPanel.SetActive(false);
            }
           
          
        }
    }

    void QuitButton()
    {
        // Does the same panel swap as Escape on the main panel.
        quitPanel.SetActive(true);
        mainPanel.SetActive(false);
    }

    public void SettingsPanel()
    {
        settingsPanel.SetActive(true);
        mainPanel.SetActive(false);
    }

    /// <summary>
    /// The cameras are swapped before the mode check, so every mode switches to modeCam. Practice
    /// then leaves by loading build index 2. Tournament and career open the nationality panel, and
    /// any other modeSelected value changes only the cameras.
    /// </summary>
    public void ModeNextButton()
    {
        modeCam.SetActive(true);
        mainCamera.SetActive(false);

        switch (modeSelected)
        {
            case "practice":
                AdsManager.HideBannerAd();
                SceneManager.LoadScene(2);
                break;
            case "tournament":
                modeSelectionPanel.SetActive(false);
                nationalityPanel.SetActive(true);
                AdsManager.HideBannerAd();
                break;
            case "carrer":
                modeSelectionPanel.SetActive(false);
                nationalityPanel.SetActive(true);
                AdsManager.HideBannerAd();
                break;
            

        }

        // Refreshes the lock overlays so the nationality panel opens with the current unlock
        // state.
        if (PlayerPrefs.GetString("ChinaLockStatus") == "UnLocked")
        {
            lockButton[0].SetActive(false);
        }

        if (PlayerPrefs.GetString("IndiaLockStatus") == "UnLocked")
        {
            lockButton[1].SetActive(false);
        }

        if (PlayerPrefs.GetString("PakistanLockStatus") == "UnLocked")
        {
            lockButton[2].SetActive(false);
        }

        if (PlayerPrefs.GetString("KoreanLockStatus") == "UnLocked")
        {
            lockButton[3].SetActive(false);
        }

        if (PlayerPrefs.GetString("FranceLockStatus") == "UnLocked")
        {
            lockButton[4].SetActive(false);
        }

        if (PlayerPrefs.GetString("USALockStatus") == "UnLocked")
        {
            lockButton[5].SetActive(false);
        }
    }

    /// <summary>
    /// Loads build index 4. The static choices made in this menu, such as team, opponent and level,
    /// keep their values across the load.
    /// </summary>
    public void PlayButton()
    {
        AdsManager.HideBannerAd();
        SceneManager.LoadScene(4);
    }
    public void BackButton()
    {
        // Uses the same priority order as the Escape handling in LateUpdate, with these
        // differences: the team choice is not reset, the level panel restores modeCam, and
        // returning to the main panel shows the banner again. With none of these panels open, it
        // does nothing.
        if(nationalityPanel.activeInHierarchy){
            modeCam.SetActive(false);
            mainCamera.SetActive(true);
            nationalityPanel.SetActive(false);
            watchVideoPanel.SetActive(false);
            noVideoAvailblePanel.SetActive(false);
            modeSelectionPanel.SetActive(true);
        }

        else if(tournamentPanel.activeInHierarchy && !nationalityPanel.activeInHierarchy)
        {
            progressLostPanel.SetActive(true);
        }

        else if(modeSelectionPanel.activeInHierarchy)
        {
            modeSelectionPanel.SetActive(false);
            mainPanel.SetActive(true);
            modeSelected = "practice";
           // Uses the button's Transform localPosition, which is the same value
           // RectTransform.localPosition returns.
           modeGlow.GetComponent<RectTransform>().localPosition = modeSelectionButtons[0].transform.localPosition;
           AdsManager.ShowBannerAdTop();
        }

        else if(levelSelectionPanel.activeInHierarchy)
        {
            levelSelectionPanel.SetActive(false);
            nationalityPanel.SetActive(true);
            mainCamera.SetActive(false);
            modeCam.SetActive(true);
        }

        else if(settingsPanel.activeInHierarchy)
        {
            settingsPanel.SetActive(false);
            mainPanel.SetActive(true);
            AdsManager.ShowBannerAdTop();
        }
       
    }

    public void TournamentNextButton()
    {
        // Loads build index 1 without touching the banner or any static choice.
        SceneManager.LoadScene(1);
    }

    public void touramentButton()
    {
        // Choosing tournament also resets the team to Germany (0) against Japan (1) and shows the
        // nationality glow, because nationalityNext requires that glow to be active.
        modeSelected = "tournament";
        modeGlow.GetComponent<RectTransform>().localPosition = modeSelectionButtons[1].transform.localPosition;
       
        nationality = "Germany";

        nationalityGlow.SetActive(true);
        nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[0].GetComponent<RectTransform>().localPosition;
    
        nationalitySelected = 0;
        opponentNationalitySelected = 1;
    }
    public void practiceButton()
    {
        // Only the mode and its glow change; the team choice stays as it was.
        modeSelected = "practice";
        modeGlow.GetComponent<RectTransform>().localPosition = modeSelectionButtons[0].transform.localPosition;
    }
    public void carrerButton()
    {
        // Stores the "carrer" spelling that ModeNextButton and nationalityNext compare against.
        modeSelected  = "carrer";
        modeGlow.GetComponent<RectTransform>().localPosition = modeSelectionButtons[2].transform.localPosition;
    }

    public void LevelSelectionNextButton()
    {
        // Loads build index 3; levelSelected holds the choice made on the level panel.
        SceneManager.LoadScene(3);
    }

    public void SoundControllerButton()
    {
        // Toggles from the stored preference, not from the sprite: "ON" or a missing key becomes
        // "OFF", and anything else becomes "ON". On a fresh install, the first tap writes "OFF"
        // and disables the click and cheer sources.
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            soundButton.GetComponent<Button>().image.sprite = soundOffImage;
            PlayerPrefs.SetString("SoundStatus", "OFF");
            ClickAudioScoure.enabled = false;
            cheerAudioSource.enabled = false;

        }

        else
        {
            soundButton.GetComponent<Button>().image.sprite = soundOnImage;
            PlayerPrefs.SetString("SoundStatus", "ON");
            ClickAudioScoure.enabled = true;
            cheerAudioSource.enabled = true;
        }

    }

    public void MusicControllerButton()
    {
        // Uses the same toggle rule as sound, so on a fresh install the first tap turns the music
        // off and stores "OFF".
        if (PlayerPrefs.GetString("MusicStatus") == "ON" || PlayerPrefs.GetString("MusicStatus") == string.Empty)
        {

            musicButton.GetComponent<Image>().sprite = musicOffImage;
            PlayerPrefs.SetString("MusicStatus", "OFF");
            musicController.GetComponent<AudioSource>().enabled = false;

        }

        else
        {
            musicButton.GetComponent<Image>().sprite = musicOnImage;
            PlayerPrefs.SetString("MusicStatus", "ON");
            musicController.GetComponent<AudioSource>().enabled = true;


        }

    }

    /// <summary>
    /// Takes the team name from the button. A name that matches no case is still stored in
    /// nationality, but the index, glow and skin keep their old values.
    /// </summary>
    public void NationalityButton(string Nationality)
    {
        nationality = Nationality;
        switch (nationality)
        {
            // Each case moves the glow to button i, sets the player index to i and the opponent to
            // the other team of the pair, and gives all four body parts playerSkins[i]. For
            // example, "Korea" gives index 5, opponent 4 and playerSkins[5].
            case "Germany":
                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[0].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 0;
                opponentNationalitySelected = 1;
                bodyParts[0].GetComponent<SkinnedMeshRenderer>().material = playerSkins[0];
                bodyParts[1].GetComponent<SkinnedMeshRenderer>().material = playerSkins[0];
                bodyParts[2].GetComponent<SkinnedMeshRenderer>().material = playerSkins[0];
                bodyParts[3].GetComponent<SkinnedMeshRenderer>().material = playerSkins[0];



                break;
            case "Japan":
                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[1].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 1;
                opponentNationalitySelected = 0;
                bodyParts[0].GetComponent<SkinnedMeshRenderer>().material = playerSkins[1];
                bodyParts[1].GetComponent<SkinnedMeshRenderer>().material = playerSkins[1];
                bodyParts[2].GetComponent<SkinnedMeshRenderer>().material = playerSkins[1];
                bodyParts[3].GetComponent<SkinnedMeshRenderer>().material = playerSkins[1];
                break;
            case "China":
                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[2].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 2;
                opponentNationalitySelected = 3;
                bodyParts[0].GetComponent<SkinnedMeshRenderer>().material = playerSkins[2];
                bodyParts[1].GetComponent<SkinnedMeshRenderer>().material = playerSkins[2];
                bodyParts[2].GetComponent<SkinnedMeshRenderer>().material = playerSkins[2];
                bodyParts[3].GetComponent<SkinnedMeshRenderer>().material = playerSkins[2];
                break;
            case "India":
                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[3].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 3;
                opponentNationalitySelected = 2;
                bodyParts[0].GetComponent<SkinnedMeshRenderer>().material = playerSkins[3];
                bodyParts[1].GetComponent<SkinnedMeshRenderer>().material = playerSkins[3];
                bodyParts[2].GetComponent<SkinnedMeshRenderer>().material = playerSkins[3];
                bodyParts[3].GetComponent<SkinnedMeshRenderer>().material = playerSkins[3];
                break;
            case "Pakistan":
                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[4].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 4;
                opponentNationalitySelected = 5;
                bodyParts[0].GetComponent<SkinnedMeshRenderer>().material = playerSkins[4];
                bodyParts[1].GetComponent<SkinnedMeshRenderer>().material = playerSkins[4];
                bodyParts[2].GetComponent<SkinnedMeshRenderer>().material = playerSkins[4];
                bodyParts[3].GetComponent<SkinnedMeshRenderer>().material = playerSkins[4];
                break;
            case "Korea":
                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[5].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 5;
                opponentNationalitySelected = 4;
                bodyParts[0].GetComponent<SkinnedMeshRenderer>().material = playerSkins[5];
                bodyParts[1].GetComponent<SkinnedMeshRenderer>().material = playerSkins[5];
                bodyParts[2].GetComponent<SkinnedMeshRenderer>().material = playerSkins[5];
                bodyParts[3].GetComponent<SkinnedMeshRenderer>().material = playerSkins[5];
                break;
            case "France":
                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[6].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 6;
                opponentNationalitySelected = 7;
                bodyParts[0].GetComponent<SkinnedMeshRenderer>().material = playerSkins[6];
                bodyParts[1].GetComponent<SkinnedMeshRenderer>().material = playerSkins[6];
                bodyParts[2].GetComponent<SkinnedMeshRenderer>().material = playerSkins[6];
                bodyParts[3].GetComponent<SkinnedMeshRenderer>().material = playerSkins[6];
                break;
            case "USA":
                nationalityGlow.SetActive(true);
                nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[7].GetComponent<RectTransform>().localPosition;
                nationalitySelected = 7;
                opponentNationalitySelected = 6;
                bodyParts[0].GetComponent<SkinnedMeshRenderer>().material = playerSkins[7];
                bodyParts[1].GetComponent<SkinnedMeshRenderer>().material = playerSkins[7];
                bodyParts[2].GetComponent<SkinnedMeshRenderer>().material = playerSkins[7];
                bodyParts[3].GetComponent<SkinnedMeshRenderer>().material = playerSkins[7];
                break;

        }

    }

    public void YesButton()
    {
        // Application.Quit closes a built player; in the Editor it has no effect.
        Application.Quit();
    }
    public void NoButton()
    {
        quitPanel.SetActive(false);
        mainPanel.SetActive(true);
    }

    /// <summary>
    /// Continues only when a team name is set and the nationality glow is active. Any mode other
    /// than tournament or career does nothing here.
    /// </summary>
    public void nationalityNext()
    {
        switch (modeSelected)
        {
            case "tournament":
                if (nationality != null && nationalityGlow.activeInHierarchy)
                {
                    nationalityPanel.SetActive(false);
                    tournamentPanel.SetActive(true);
                    // Moves the glow onto the chosen team's first-round image. The stage
                    // preferences are not touched, so the bracket shows whatever state Start left.
                    switch (nationality)
                    {
                        case "Germany":
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().transform.localPosition = baseTeams[0].GetComponent<RectTransform>().localPosition;
                            break;
                        case "Japan":
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().transform.localPosition = baseTeams[1].GetComponent<RectTransform>().localPosition;
                            break;
                        case "China":
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().transform.localPosition = baseTeams[2].GetComponent<RectTransform>().localPosition;
                            break;
                        case "India":
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().transform.localPosition = baseTeams[3].GetComponent<RectTransform>().localPosition;
                            break;
                        case "Pakistan":
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().transform.localPosition = baseTeams[4].GetComponent<RectTransform>().localPosition;
                            break;
                        case "Korea":
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().transform.localPosition = baseTeams[5].GetComponent<RectTransform>().localPosition;
                            break;
                        case "France":
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().transform.localPosition = baseTeams[6].GetComponent<RectTransform>().localPosition;
                            break;
                        case "USA":
                            tournamentGlow.SetActive(true);
                            tournamentGlow.GetComponent<RectTransform>().transform.localPosition = baseTeams[7].GetComponent<RectTransform>().localPosition;
                            break;
                    }
                }
                break;
            case "carrer":
                if (nationality != null && nationalityGlow.activeInHierarchy)
                {
                    levelSelectionPanel.SetActive(true);
                    nationalityPanel.SetActive(false);
                    // Uses the same maxClearedLevel-to-level mapping as Start's career branch;
                    // change both together.
                    switch (PlayerPrefs.GetInt("maxClearedLevel"))
                    {
                        case 1:
                            levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[1].GetComponent<RectTransform>().transform.localPosition;
                            levelSelected = 2;
                            break;
                        case 2:
                            levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[2].GetComponent<RectTransform>().transform.localPosition;
                            levelSelected = 3;
                            break;
                        case 3:
                            levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[3].GetComponent<RectTransform>().transform.localPosition;
                            levelSelected = 4;
                            break;
                        case 4:
                            levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[4].GetComponent<RectTransform>().transform.localPosition;
                            levelSelected = 5;
                            break;
                        case 5:
                            levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[5].GetComponent<RectTransform>().transform.localPosition;
                            levelSelected = 6;
                            break;
                        case 6:
                            levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[6].GetComponent<RectTransform>().transform.localPosition;
                            levelSelected = 7;
                            break;
                        case 7:
                            levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[7].GetComponent<RectTransform>().transform.localPosition;
                            levelSelected = 8;
                            break;
                        case 8:
                            levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[7].GetComponent<RectTransform>().transform.localPosition;
                            levelSelected = 8;
                            break;
                    }

                }
                break;
        }



    }

    public void NationalityBackButton()
    {
        // Goes back to mode selection on the main camera, resets the team to Germany (0) against
        // Japan (1), and closes both video panels.
        modeCam.SetActive(false);
        mainCamera.SetActive(true);
        nationalityPanel.SetActive(false);
        modeSelectionPanel.SetActive(true);
        nationality = "Germany";
        nationalityGlow.SetActive(true);
        
        nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[0].GetComponent<RectTransform>().localPosition;
        nationalitySelected = 0;
        opponentNationalitySelected = 1;
        watchVideoPanel.SetActive(false);
        noVideoAvailblePanel.SetActive(false);
    }

    /// <summary>
    /// The target is chosen from the stored stage: SemiFinal fills the quarterfinals and Final
    /// fills the semifinals, each 4 seconds after the waiting panel opens. The calls are made by
    /// method name, so renaming GenerateQuterFinalResults or GenerateFinalResults breaks them
    /// without any compile error.
    /// </summary>
    void ShowWaitingPanel()
    {
        waitingPanel.SetActive(true);
        switch (PlayerPrefs.GetString("tournament_Stage"))
        {
            case "SemiFinal":
                Invoke("GenerateQuterFinalResults",4f);
                break;
            case "Final":
                Invoke("GenerateFinalResults",4f);
                break;
        }
    }

    /// <summary>
    /// Hides the waiting panel, fills every quarterfinal slot still empty by drawing one team of
    /// each pair, and then picks the player's semifinal opponent.
    /// </summary>
    void GenerateQuterFinalResults()
    {
        waitingPanel.SetActive(false);
        // Random.Range with int arguments excludes the maximum, so each roll is 1 or 2 and picks
        // the first or second team of a pair.
        int num1 = UnityEngine.Random.Range(1,3);
        int num2 = UnityEngine.Random.Range(1,3);
        int num3 = UnityEngine.Random.Range(1,3);
        int num4 = UnityEngine.Random.Range(1,3);
        string toIgnore = string.Empty;

        int group1 = 0;
        int group2 = 0;
        int group3 = 0;
        int group4 = 0;
        switch (num1)
        {
            case 1:
                // A slot counts as empty only while its sprite is named "box". The player's slot
                // already holds a team sprite, so it goes to the else branch and its group is
                // recorded in toIgnore.
                if(quaterfinalistTeams[0].sprite.name== "box")
                {
                    quaterfinalistTeams[0].sprite = allTeams[0];
                    PlayerPrefs.SetString("QuarterFinal1_WinnerName","0");
                    opponentNationalitySelected = 0;
                    group1 = 0;
                }

                else
                {
                    toIgnore = "group1";
                }
                break;
            case 2:
                if(quaterfinalistTeams[0].sprite.name== "box")
                {
                    quaterfinalistTeams[0].sprite = allTeams[1];
                    PlayerPrefs.SetString("QuarterFinal1_WinnerName","1");
                    opponentNationalitySelected = 1;
                    group1 =1;
                }

                else
                {
                    toIgnore = "group1";
                }
                break;
        }
        switch (num2)
        {
            case 1:
                if(quaterfinalistTeams[1].sprite.name== "box")
                {
                    quaterfinalistTeams[1].sprite = allTeams[2];
                    PlayerPrefs.SetString("QuarterFinal2_WinnerName","2");
                    opponentNationalitySelected = 2;
                    group2 = 2;
                }

                else
                {
                    toIgnore = "group2";
                }
                break;
            case 2:
                if(quaterfinalistTeams[1].sprite.name== "box")
                {
                    quaterfinalistTeams[1].sprite = allTeams[3];
                    PlayerPrefs.SetString("QuarterFinal2_WinnerName","3");
                    opponentNationalitySelected = 3;
                    group2 = 3;
                }

                else
                {
                    toIgnore = "group2";
                }
                break;
        }
        switch (num3)
        {
            case 1:
                if(quaterfinalistTeams[2].sprite.name== "box")
                {
                    quaterfinalistTeams[2].sprite = allTeams[4];
                    PlayerPrefs.SetString("QuarterFinal3_WinnerName","4");
                    opponentNationalitySelected = 4;
                    group3 = 4;
                }

                else
                {
                    toIgnore = "group3";
                }
                break;
            case 2:
                if(quaterfinalistTeams[2].sprite.name== "box")
                {
                    quaterfinalistTeams[2].sprite = allTeams[5];
                    PlayerPrefs.SetString("QuarterFinal3_WinnerName","5");
                    opponentNationalitySelected = 5;
                    group3 = 5;
                }

                else
                {
                    toIgnore = "group3";
                }
                break;
        }
        switch (num4)
        {
            case 1:
                if(quaterfinalistTeams[3].sprite.name== "box")
                {
                    quaterfinalistTeams[3].sprite = allTeams[6];
                    PlayerPrefs.SetString("QuarterFinal4_WinnerName","6");
                    opponentNationalitySelected = 6;
                    group4=6;
                }

                else
                {
                    toIgnore = "group4";
                }
                break;
            case 2:
                if(quaterfinalistTeams[3].sprite.name== "box")
                {
                    quaterfinalistTeams[3].sprite = allTeams[7];
                    PlayerPrefs.SetString("QuarterFinal4_WinnerName","7");
                    opponentNationalitySelected = 7;
                    group4 =7;
                }

                else
                {
                    toIgnore = "group4";
                }
                break;
        }
        // At this point opponentNationalitySelected holds the team from the last group filled in
        // the four switches above.
        print("Opponent Selected:-"+opponentNationalitySelected);
        // The opponent becomes the winner of the neighbouring quarterfinal in the same half:
        // group1↔group2 and group3↔group4. For example, if the player is Pakistan, slot 2 is
        // filled, so toIgnore is "group3"; if num4 rolled 2, then group4 = 7 and the opponent is
        // USA. The group variables start at 0, so a neighbour slot that was not filled gives 0.
        switch(toIgnore)
        {
            case "group1":
                opponentNationalitySelected = group2;
                break;
            case "group2":
                opponentNationalitySelected = group1;
                break;
            case "group3":
                opponentNationalitySelected = group4;
                break;
            case "group4":
                opponentNationalitySelected = group3;
                break;
        }
        print("Opponent Selected:-"+opponentNationalitySelected);
    }

     /// <summary>
     /// Hides the waiting panel. Then, for each semifinal slot still named "box", a roll picks
     /// which of its two quarterfinal winners advances; the saved index is copied into the
     /// semifinal key and that team becomes the opponent.
     /// </summary>
     void GenerateFinalResults()
    {
        waitingPanel.SetActive(false);
        int num1 = UnityEngine.Random.Range(1,3);
        int num2 = UnityEngine.Random.Range(1,3);
        
        // The player's semifinal slot already holds a team sprite, so only the other half is
        // drawn. For example, if the player is Germany in slot 0 and num2 rolls 2,
        // SemiFinal2_WinnerName takes QuarterFinal4_WinnerName's value, say "7", and the opponent
        // becomes 7. The quarterfinal keys read here must hold digit strings for Int32.Parse.
        switch (num1)
        {
            case 1:
                if(semiFinalistTeams[0].sprite.name== "box")
                {
                    semiFinalistTeams[0].sprite = allTeams[Int32.Parse(PlayerPrefs.GetString("QuarterFinal1_WinnerName"))];
                    PlayerPrefs.SetString("SemiFinal1_WinnerName",PlayerPrefs.GetString("QuarterFinal1_WinnerName"));
                   opponentNationalitySelected = Int32.Parse(PlayerPrefs.GetString("QuarterFinal1_WinnerName"));
                }

               
                break;
            case 2:
                if(semiFinalistTeams[0].sprite.name== "box")
                {
                    semiFinalistTeams[0].sprite = allTeams[Int32.Parse(PlayerPrefs.GetString("QuarterFinal2_WinnerName"))];
                    PlayerPrefs.SetString("SemiFinal1_WinnerName",PlayerPrefs.GetString("QuarterFinal2_WinnerName"));
                   opponentNationalitySelected = Int32.Parse(PlayerPrefs.GetString("QuarterFinal2_WinnerName"));
                }

                
                break;
        }
        switch (num2)
        {
            case 1:
                if(semiFinalistTeams[1].sprite.name== "box")
                {
                    semiFinalistTeams[1].sprite = allTeams[Int32.Parse(PlayerPrefs.GetString("QuarterFinal3_WinnerName"))];
                    PlayerPrefs.SetString("SemiFinal2_WinnerName",PlayerPrefs.GetString("QuarterFinal3_WinnerName"));
                   opponentNationalitySelected = Int32.Parse(PlayerPrefs.GetString("QuarterFinal3_WinnerName"));
                }

                
                break;
            case 2:
                if(semiFinalistTeams[1].sprite.name== "box")
                {
                    semiFinalistTeams[1].sprite = allTeams[Int32.Parse(PlayerPrefs.GetString("QuarterFinal4_WinnerName"))];
                    PlayerPrefs.SetString("SemiFinal2_WinnerName",PlayerPrefs.GetString("QuarterFinal4_WinnerName"));
                   opponentNationalitySelected = Int32.Parse(PlayerPrefs.GetString("QuarterFinal4_WinnerName"));
                }

                
                break;

        }
        
       
    }

    /// <summary>
    /// Confirming the loss restarts the stage at the quarterfinal and clears every saved winner back
    /// to "box" and every bracket sprite back to the question mark. It then returns to team choice
    /// with Germany chosen.
    /// </summary>
    public void ProgressLostYesButton()
    {
        progressLostPanel.SetActive(false);
        tournamentPanel.SetActive(false);
        nationalityPanel.SetActive(true);
        tournamentGlow.SetActive(false);
        nationalityGlow.SetActive(true);
        
        nationality = "Germany";
        nationalityGlow.GetComponent<RectTransform>().transform.localPosition = nationalityButtons[0].GetComponent<RectTransform>().localPosition;
        nationalitySelected = 0;
        opponentNationalitySelected = 1;
        // The nationality panel is shown on modeCam, the same camera ModeNextButton switches to.
        modeCam.SetActive(true);
        mainCamera.SetActive(false);

        PlayerPrefs.SetString("tournament_Stage", "QuarterFinal");
         PlayerPrefs.SetString("QuarterFinal1_WinnerName", "box");
        PlayerPrefs.SetString("QuarterFinal2_WinnerName", "box");
        PlayerPrefs.SetString("QuarterFinal3_WinnerName", "box");
        PlayerPrefs.SetString("QuarterFinal4_WinnerName", "box");
        PlayerPrefs.SetString("SemiFinal1_WinnerName", "box");
        PlayerPrefs.SetString("SemiFinal2_WinnerName", "box");
        for (int i = 0; i < quaterfinalistTeams.Length; i++)
        {
            quaterfinalistTeams[i].sprite = questionMark;
        }
        for (int i = 0; i < semiFinalistTeams.Length; i++)
        {
            semiFinalistTeams[i].sprite = questionMark;
        }

    }

    public void ProgressLostNoButton()
    {
        // Closes only the confirmation; the bracket and its saved keys stay as they are.
        progressLostPanel.SetActive(false);
    }

    /// <summary>
    /// Each lock button opens the video prompt and records its nation's name in lockNationSelected;
    /// Korea is stored as "Korean", the same prefix its lock-status key uses.
    /// </summary>
    public void ChinaLockButton()
    {
        watchVideoPanel.SetActive(true);
        lockNationSelected = "China";
    }

    public void IndiaLockButton()
    {
        watchVideoPanel.SetActive(true);
        lockNationSelected = "India";
    }
    public void PakistanLockButton()
    {
        watchVideoPanel.SetActive(true);
        lockNationSelected = "Pakistan";
    }
    public void KoreanLockButton()
    {
        watchVideoPanel.SetActive(true);
        lockNationSelected = "Korean";
    }
    public void FranceLockButton()
    {
        watchVideoPanel.SetActive(true);
        lockNationSelected = "France";
    }
    public void USALockButton()
    {
        watchVideoPanel.SetActive(true);
        lockNationSelected = "USA";
    }

    public void WatchVideoCrossButton()
    {
        // When settings are open, this closes them and goes back to the main panel. Otherwise it
        // closes both video panels and re-reads the unlock preferences, so a nation whose status
        // turned "UnLocked" while the prompt was open loses its overlay. No method in this class
        // writes those statuses.
        if(settingsPanel.activeInHierarchy)
        {
           settingsPanel.SetActive(false);
            mainPanel.SetActive(true);
        }
        else
        {
           
            noVideoAvailblePanel.SetActive(false);
            watchVideoPanel.SetActive(false);
            if (PlayerPrefs.GetString("ChinaLockStatus") == "UnLocked")
            {
                lockButton[0].SetActive(false);
            }

            if (PlayerPrefs.GetString("IndiaLockStatus") == "UnLocked")
            {
                lockButton[1].SetActive(false);
            }

            if (PlayerPrefs.GetString("PakistanLockStatus") == "UnLocked")
            {
                lockButton[2].SetActive(false);
            }

            if (PlayerPrefs.GetString("KoreanLockStatus") == "UnLocked")
            {
                lockButton[3].SetActive(false);
            }

            if (PlayerPrefs.GetString("FranceLockStatus") == "UnLocked")
            {
                lockButton[4].SetActive(false);
            }

            if (PlayerPrefs.GetString("USALockStatus") == "UnLocked")
            {
                lockButton[5].SetActive(false);
            }
        }
      
    }
    public void WatchRewardedVideo()
    {

       

    }
    /// <summary>
    /// Level 1 is always open; level n needs maxClearedLevel of at least n−1. For example, with
    /// maxClearedLevel 2, tapping 3 selects level 3, while tapping 4 shows the lock and leaves
    /// levelSelected unchanged. In both cases the glow moves to the tapped button.
    /// </summary>
    public void LevelSelectionButton(int LevelSelected)
    {
        switch(LevelSelected)
        {
            case 1:
                levelSelectionLockButton.SetActive(false);
                levelSelected =1 ;
                levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[0].GetComponent<RectTransform>().localPosition;
                break;
            case 2:
                if((PlayerPrefs.GetInt("maxClearedLevel"))>=1)
                {
                    levelSelectionLockButton.SetActive(false);
                    levelSelected =2 ;
                }

                else
                {
                    levelSelectionLockButton.SetActive(true);
                }
                levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[1].GetComponent<RectTransform>().localPosition;
                break;
            case 3:
                if((PlayerPrefs.GetInt("maxClearedLevel"))>=2)
                {
                    levelSelectionLockButton.SetActive(false);
                    levelSelected =3 ;
                }

                 else
                {
                    levelSelectionLockButton.SetActive(true);
                }
                levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[2].GetComponent<RectTransform>().localPosition;
                break;
            case 4:
                if((PlayerPrefs.GetInt("maxClearedLevel"))>=3)
                {
                    levelSelectionLockButton.SetActive(false);
                    levelSelected =4 ;
                }

                 else
                {
                    levelSelectionLockButton.SetActive(true);
                }
                levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[3].GetComponent<RectTransform>().localPosition;
                break;
            case 5:
                if((PlayerPrefs.GetInt("maxClearedLevel"))>=4)
                {
                    levelSelectionLockButton.SetActive(false);
                    levelSelected =5 ;
                }

                else
                {
                    levelSelectionLockButton.SetActive(true);
                }
                levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[4].GetComponent<RectTransform>().localPosition;
                break;
            case 6:
                if((PlayerPrefs.GetInt("maxClearedLevel"))>=5)
                {
                    levelSelectionLockButton.SetActive(false);
                    levelSelected =6 ;
                }

                  else
                {
                    levelSelectionLockButton.SetActive(true);
                }
                levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[5].GetComponent<RectTransform>().localPosition;
                break;
            case 7:
                if((PlayerPrefs.GetInt("maxClearedLevel"))>=6)
                {
                    levelSelectionLockButton.SetActive(false);
                    levelSelected =7 ;
                }

                 else
                {
                    levelSelectionLockButton.SetActive(true);
                }
                levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[6].GetComponent<RectTransform>().localPosition;
                break;
            case 8:
                if((PlayerPrefs.GetInt("maxClearedLevel"))>=7)
                {
                    levelSelectionLockButton.SetActive(false);
                    levelSelected =8 ;
                }

                 else
                {
                    levelSelectionLockButton.SetActive(true);
                }
                levelGlow.GetComponent<RectTransform>().localPosition = levelSelectionButtons[7].GetComponent<RectTransform>().localPosition;
                break;
            


        }


    }
    public void LevelSelectionBack()
    {
        // Only hides the level panel; no other panel is shown here.
        levelSelectionPanel.SetActive(false);
    }


    public void ShareButton()
    {

    }

    public void MoreButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void NoVideoAvailble()
    {
        // Swaps the watch-video prompt for the no-video panel. WatchVideoCrossButton and
        // NationalityBackButton close both.
        watchVideoPanel.SetActive(false);
        noVideoAvailblePanel.SetActive(true);
    }


}
