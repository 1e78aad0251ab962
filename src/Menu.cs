/*
 * Runs the game's one UI controller: the home menu and its panels, the start countdown, pause,
 * death, return to the menu, purchases paid in crystals, guide screens and the music toggle. Play
 * hides the menu, places the player where the menu model stands, and then either opens the first
 * guide or starts the Play321 countdown, which turns on movement. OpenDieWindow ends a run and
 * reports missions and the score; SetRestart resets the run, and ReturnToMenu brings the menu back
 * a second later. State is shared through PlayerPrefs keys ("bustN", "guideN", "music",
 * "currentColor", "bonusGP"), through the static instance set in Awake, and through
 * Controller.instance.canMove and Zone.instance.isActive, which the code switches together. Panels
 * are shown either by GameObject.SetActive or by an Animator "open" bool, and several methods read
 * that bool back as the panel's state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class Menu : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can reach it only after this object has woken; if a
    /// second Menu wakes, it replaces the first.
    /// </summary>
    public static Menu instance;

    public GameObject shopWindow;

    public Text xText;

    public GameObject BuyMenuButton;

    public Text buyText;

    public Animator playButton;
    public Animator joystick;

    public GameObject pointsText;
    public Animator bustsSelectWindow;
    public Animator buttonSelectBust;
    public Animator x2Tablo;

    public GameObject playerMenu;
    public GameObject player;
    public Animator zoneIndicator;

    [Header("DieWindow")]
    public Animator dieWindow;
    public Text dieMessage;
    public Text collectedDiamonds;

    public Animator pointsAnimation;

    public GameObject zone;
    public GameObject buyWindow;

    public GameObject shild;
    public GameObject respawnButton;
    [Header("NewMenu")]

    public GameObject nOptionsList;
    public GameObject nMenuList;
    public GameObject closeButton;

    public Animator menuButton;
    public Animator optionsButton;

    public GameObject donatWindow;
    public GameObject colorsMenu;
    public GameObject bustWindow;

    /// <summary>
    /// Its "open" bool doubles as the pause flag: Play321 waits while it is true, and PauseButton
    /// uses it to choose between pausing and resuming.
    /// </summary>
    public Animator pauseWindow;

    /// <summary>
    /// The three arrays are indexed together by boost number; UpdateBustCount loops over
    /// bustCountText.Length, so bustCountText2 and bustPrice must be at least that long.
    /// </summary>
    public Text[] bustCountText;

    public Text[] bustCountText2;
    public Text[] bustPrice;

    public Animator pauseButton;

    public Animator cristalsCountAnimator;

    public GameObject sticks;

    public Button cristalsDonatButton; 

    /// <summary>
    /// Set by Play, PauseButton and OnApplicationPause; nothing shown here reads it.
    /// </summary>
    public bool isPause;

    public Animator blackScreen;

    public GameObject _321;
    public Text text321;

    [Header("MUSIC")]
    public AudioSource musicMenu;
    public AudioSource musicGame;

    public Image musicButton;
    public Sprite musicOff, musicOn;
    /// <summary>
    /// Mirrors the "music" PlayerPrefs key; SetMusicState flips it and saves 0 or 1.
    /// </summary>
    public bool musicState = true;


    [Header("Guide")]
    public bool tutorial;
    public GameObject Guide0;
    public GameObject Guide1;
    public GameObject Guide2;
    public GameObject Guide3;
    public GameObject Guide4;
    public GameObject CloseGuideButton;
    public GameObject StartGuideWindow;

    [Header("Languages")]
    public GameObject languageMenu;

    [Header("Developers")]
    public GameObject develoversWindow;

    [Header("Mission")]
    public GameObject missionWindow;
    public GameObject missionButton;

    [Header("Another")]

    public int secureNummer;

    public bool canStart;
    /// <summary>
    /// Records which color OpenBuyWindow offered, so that BuyColor, called later from the buy
    /// window, charges for and unlocks that color.
    /// </summary>
    private int buyColorID;

    public bool isMenu = true;

    public Text FPS;

    public GameObject donatButton1;

    private bool isTest;

    private void Awake()
    {
        instance = this;
        // Random.Range with ints leaves out the upper bound, so the value lies in -1000..999.
        // Every price in this class is shown and charged as the stored cost minus this number,
        // which makes prices differ from session to session.
        secureNummer = Random.Range(-1000, 1000);
    }

    private void Start()
    {
        xText.text = string.Empty;

        pointsText.SetActive(false);


        playButton.SetBool("open", true);

        zone.SetActive(false);
        sticks.SetActive(false);

        musicGame.Stop();

        UpdateBustCount();
        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved choice the music starts
        // off; a stored value other than 0 or 1 leaves the AudioSources and the sprite as they
        // were set in the Inspector.
        int musicValue = PlayerPrefs.GetInt("music");
        if (musicValue == 0)
        {
            musicState = false;
            musicMenu.enabled = false;
            musicGame.enabled = false;
            musicButton.sprite = musicOff;
        }
        if (musicValue == 1)
        {
            musicMenu.enabled = true;
            musicGame.enabled = true;
            musicState = true;
            musicButton.sprite = musicOn;
        }


        // A guide0 of 0, which includes a first launch, shows the start-guide window and keeps the
        // mission and crystal buttons hidden; the home animators stay closed until CloseAllGuide
        // or a later launch opens them.
        if (PlayerPrefs.GetInt("guide0") == 0)
        {
            StartGuideWindow.SetActive(true);
            missionButton.SetActive(false);
            cristalsDonatButton.gameObject.SetActive(false);
        }
        else
        {
            StartGuideWindow.SetActive(false);
            cristalsDonatButton.gameObject.SetActive(true);
            x2Tablo.SetBool("open", true);
            menuButton.SetBool("open", true);
            optionsButton.SetBool("open", true);
        }

        // Activation has to come first so that the Social calls here, including the later
        // ReportScore and ShowLeaderboardUI, go to Google Play Games; sign-in runs asynchronously,
        // and its result is only logged.
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Connected to Google Play!");
            }
            if (!success)
            {
                Debug.LogError("Problems with connect to Google Play!"); // логин в аккаунт
            }
        });
    }

    /// <summary>
    /// Toggles the options list; opening it closes the menu list and the mission window, so at most
    /// one of the two lists is open at a time.
    /// </summary>
    public void OpenOptionsList()
    {
        if(nOptionsList.activeSelf == false)
        {
            missionWindow.SetActive(false);
            nOptionsList.SetActive(true);
            nMenuList.SetActive(false);
        }
        else if (nOptionsList.activeSelf == true)
        {
            nOptionsList.SetActive(false);
        }
    }

    /// <summary>
    /// The mirror of OpenOptionsList for the menu list.
    /// </summary>
    public void OpenMenuList()
    {
        if (nMenuList.activeSelf == false)
        {
            missionWindow.SetActive(false);
            nMenuList.SetActive(true);
            nOptionsList.SetActive(false);
        }
        else if(nMenuList.activeSelf == true)
        {
            nMenuList.SetActive(false);
        }
    }

    /// <summary>
    /// Brings the home screen back from any panel: it closes every window and reopens the menu,
    /// options and play animators. The color is re-applied from the saved currentColor.
    /// </summary>
    public void CloseButton()
    {
        buyWindow.SetActive(false);
        menuButton.SetBool("open", true);
        optionsButton.SetBool("open", true);
        missionWindow.SetActive(false);
        colorsMenu.SetActive(false);
        ColorBase.instance.SetColor(PlayerPrefs.GetInt("currentColor"));
        donatWindow.SetActive(false);
        closeButton.SetActive(false);
        develoversWindow.SetActive(false);
        nOptionsList.SetActive(false);
        nMenuList.SetActive(false);
        shopWindow.SetActive(false);
        bustWindow.SetActive(false);
        languageMenu.SetActive(false);
        playButton.SetBool("open", true);
        missionButton.SetActive(true);
    }

    /// <summary>
    /// Opens the boost panel and closes the other shop panels; the close button is shown because
    /// CloseButton is the way back.
    /// </summary>
    public void OpenBustWindow()
    {
        buyWindow.SetActive(false);
        bustWindow.SetActive(true);
        colorsMenu.SetActive(false);
        closeButton.SetActive(true);
        nOptionsList.SetActive(false);
        nMenuList.SetActive(false);
        missionButton.SetActive(false);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Refreshes both count labels as "X" plus the stored count and recomputes prices. For example,
    /// a cost of 500 with secureNummer -200 shows "700". BuyBust and AddBust update only
    /// bustCountText, so bustCountText2 catches up on the next call here.
    /// </summary>
    private void UpdateBustCount()
    {
        for(int i = 0; i < bustCountText.Length; i++)
        {
            bustCountText[i].text = "X" + PlayerPrefs.GetInt("bust" + i);
            bustCountText2[i].text = "X" + PlayerPrefs.GetInt("bust" + i);
            bustPrice[i].text = (BustsController.instance.costs[i] - secureNummer).ToString();
        }
    }

    /// <summary>
    /// Allowed only when the distance is above 50. The zone's scale shrinks by 50 on each axis, so
    /// 300 becomes 250. Play resumes straight away through SetStart, with no countdown; timeScale
    /// was already set to 1 by OpenDieWindow.
    /// </summary>
    public void Respawn()
    {
        if (Controller.instance.GetDistance() > 50)
        {
            zone.transform.localScale = new Vector3(zone.transform.localScale.x - 50,
                                                    zone.transform.localScale.y - 50,
                                                    zone.transform.localScale.z - 50);
            dieWindow.SetBool("open", false);

            zoneIndicator.SetBool("open", true);

            pauseButton.SetBool("open", true);

            joystick.SetBool("open", true);
            pointsAnimation.SetBool("open", false);

            sticks.SetActive(true);

            xText.text = Global.instance.pointsProcent.ToString();

            buttonSelectBust.SetBool("open", true);

            // Removes the wall object Controller holds, if there is one, before play resumes.
            if (Controller.instance.wall != null)
            {
                Destroy(Controller.instance.wall);
            }

            SetStart();
        }
    }

    /// <summary>
    /// Counts 3-2-1 with one-second waits in scaled time, then starts the game music and enables
    /// movement and the zone. Play calls it on later runs, and CloseGuide calls it after the first
    /// guide.
    /// </summary>
    public IEnumerator Play321()
    {
        text321.text = "3";
        yield return new WaitForSeconds(1f);
        text321.text = "2";
        yield return new WaitForSeconds(1f);
        text321.text = "1";
        yield return new WaitForSeconds(1f);
        // Focus loss can open the pause window during the count: play starts once it is closed,
        // and not at all if the run was given up from it.
        while (pauseWindow.GetBool("open"))
        {
            yield return null;
        }
        if (dieWindow.GetBool("open"))
        {
            _321.SetActive(false);
            yield break;
        }
        text321.text = "0";

        musicGame.Play();
        Controller.instance.canMove = true;
        Zone.instance.isActive = true;
        buttonSelectBust.SetBool("open", true);
        _321.SetActive(false);

        // On the first completed countdown, the second guide opens at once and pauses again; its
        // key is saved here, so it is not shown again even if the app closes before the guide
        // does.
        if (PlayerPrefs.GetInt("guide1") == 0)
        {
            OpenGuide();
            PlayerPrefs.SetInt("guide1", 1);
            Guide1.SetActive(true);
        }
    }

    /// <summary>
    /// Starts a run from the menu by hiding every menu panel and showing the in-game controls.
    /// </summary>
    public void Play()
    {
        isMenu = false;
        BuyMenuButton.SetActive(false);

        // The player takes the x and z of the menu model, with a fixed height of .58.
        player.transform.position = new Vector3(playerMenu.transform.position.x, .58f, playerMenu.transform.position.z);
        playerMenu.SetActive(false);
        player.SetActive(true);

        musicGame.Stop();

        zoneIndicator.SetBool("open", true); 

        x2Tablo.SetBool("open", false);

        zone.SetActive(true);

        playButton.SetBool("open", false);
        buyWindow.SetActive(false);

        joystick.SetBool("open", true);
        cristalsDonatButton.gameObject.SetActive(true);
        // The crystal button stays visible in play but cannot be clicked; ReturnToMenu re-enables
        // it after the run.
        cristalsDonatButton.enabled = false;
        xText.text = "X" + Global.instance.pointsProcent;

        missionButton.SetActive(false);
        missionWindow.SetActive(false);

        pointsText.SetActive(true);

        sticks.SetActive(true);

        // On a first run the menu and options animators were never opened in Start, so they are
        // closed only when guide0 is set.
        if (PlayerPrefs.GetInt("guide0") != 0)
        {
            menuButton.SetBool("open", false);
            optionsButton.SetBool("open", false);
        }

        colorsMenu.SetActive(false);

        donatWindow.SetActive(false);

        closeButton.SetActive(false);

        nOptionsList.SetActive(false);
        nMenuList.SetActive(false);
        shopWindow.SetActive(false);
        bustWindow.SetActive(false);
        StartGuideWindow.SetActive(false);
        ColorBase.instance.SetColor(PlayerPrefs.GetInt("currentColor"));
        SetStart();

        pauseButton.SetBool("open", true);

        isPause = false;

        UpdateBustCount();

        MusicController.instance.RandomMusic();

        // This overrides the SetStart above: movement and the zone stay off until Play321 finishes
        // or, on a first run, until the guide is closed.
        Controller.instance.canMove = false;
        Zone.instance.isActive = false;
        // OpenGuide does not change guide0, so on a first run this branch shows Guide0 and the
        // countdown branch below is skipped; closing Guide0 in CloseGuide starts the countdown
        // instead.
        if (PlayerPrefs.GetInt("guide0") == 0)
        {
            OpenGuide();
            Zone.instance.SetTutorialSettings();
            Guide0.SetActive(true);
        }

        if (PlayerPrefs.GetInt("guide0") != 0)
        {
            _321.SetActive(true);
            StartCoroutine(Play321());
        }
    }

    /// <summary>
    /// The reward type is stored on the shared AdController before the video is requested, so each
    /// of these three buttons must set it first.
    /// </summary>
    public void WatchRespawnAd()
    {
        AdController.instance.type = AdController._type.Respawn;
        AdController.instance.ShowRewardedVideo();
    }

    public void WatchX2Ad()
    {
        AdController.instance.type = AdController._type.X2;
        AdController.instance.ShowRewardedVideo();
    }

    public void WatchCristalsAd()
    {
        AdController.instance.type = AdController._type.Cristals;
        AdController.instance.ShowRewardedVideo();
    }

    /// <summary>
    /// Opens the donation panel over the home screen. donatButton1 stays hidden once OpenLink has
    /// saved bonusGP as 1.
    /// </summary>
    public void OpenDonatWindow()
    {
        menuButton.SetBool("open", false);
        optionsButton.SetBool("open", false);
        languageMenu.SetActive(false);
        closeButton.SetActive(false);
        if (PlayerPrefs.GetInt("bonusGP") == 1)
        {
            donatButton1.SetActive(false);
        }
        // If the mission window is open, OpenMissionWindow takes its close branch, which only
        // hides the window.
        if(missionWindow.activeSelf == true)
        {
            OpenMissionWindow();
        }
        nOptionsList.SetActive(false);
        nMenuList.SetActive(false);
        missionButton.SetActive(false);
        donatWindow.SetActive(true);
        shopWindow.SetActive(false);
        colorsMenu.SetActive(false);
        bustWindow.SetActive(false);
        playButton.SetBool("open", false);
        buyWindow.SetActive(false);
    }

    public void CloseDonatWindow()
    {
        menuButton.SetBool("open", true);
        optionsButton.SetBool("open", true);
        playButton.SetBool("open", true);
        donatWindow.SetActive(false);
        missionButton.SetActive(true);
    }

    /// <summary>
    /// Application.Quit does nothing in the Editor, which leaves only the log line there.
    /// </summary>
    public void Quit()
    {
        blackScreen.Play("blackScreenOpen");
        Application.Quit();
        Debug.Log("Вы вышли из приложения!");
    }

    /// <summary>
    /// Opens the URL and, on each call, grants the bonus through MissionManager and saves bonusGP,
    /// which hides donatButton1 the next time the donation window opens.
    /// </summary>
    public void OpenLink(string link)
    {
        Application.OpenURL(link);
        MissionManager.instance.OpenDonatBonus(5);
        PlayerPrefs.SetInt("bonusGP", 1);
    }

    /// <summary>
    /// Toggles the shop. Closing it brings back the play and mission buttons and re-applies the
    /// saved color, but it leaves the menu and options animators and the close button for
    /// CloseButton to restore.
    /// </summary>
    public void OpenShop()
    {
        if (shopWindow.activeSelf == false)
        {
            menuButton.SetBool("open", false);
            optionsButton.SetBool("open", false);
            nMenuList.SetActive(false);
            nOptionsList.SetActive(false);
            closeButton.SetActive(true);
            donatWindow.SetActive(false);
            playButton.SetBool("open", false);
            colorsMenu.SetActive(false);
            bustWindow.SetActive(false);
            shopWindow.SetActive(true);
            buyWindow.SetActive(false);
            missionButton.SetActive(false);
            missionWindow.SetActive(false);
        }
        else if (shopWindow.activeSelf == true)
        {
            donatWindow.SetActive(false);
            playButton.SetBool("open", true);
            colorsMenu.SetActive(false);
            bustWindow.SetActive(false);
            shopWindow.SetActive(false);
            buyWindow.SetActive(false);
            missionButton.SetActive(true);
            ColorBase.instance.SetColor(PlayerPrefs.GetInt("currentColor"));
        }
    }

    /// <summary>
    /// While the boost-selection window is open, game time runs at 0.2, so one real second advances
    /// play by 0.2 s. Every other path that closes this window also resets timeScale to 1.
    /// </summary>
    public void OpenSelectBustWindow()
    {
        if (bustsSelectWindow.GetBool("open") == false)
        {
            bustsSelectWindow.SetBool("open", true);
            Time.timeScale = .2f;
            UpdateBustCount();
        }
        else if (bustsSelectWindow.GetBool("open") == true)
        {
            bustsSelectWindow.SetBool("open", false);
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// Each boost is applied and its stored count lowered only when the count is above zero. An
    /// unknown index only logs an error, and the labels refresh either way.
    /// </summary>
    public void UseBust(int i)
    {
        switch (i)
        {
            case 0:
                if (PlayerPrefs.GetInt("bust0") > 0)
                {
                    BustsController.instance.AddSpeedBust();
                    PlayerPrefs.SetInt("bust" + i, PlayerPrefs.GetInt("bust" + i) - 1);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("bust1") > 0)
                {
                    BustsController.instance.AddZoneBust();
                    PlayerPrefs.SetInt("bust" + i, PlayerPrefs.GetInt("bust" + i) - 1);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("bust2") > 0)
                {
                    BustsController.instance.AddDestroyBust();
                    PlayerPrefs.SetInt("bust" + i, PlayerPrefs.GetInt("bust" + i) - 1);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("bust3") > 0)
                {
                    BustsController.instance.AddLightBust();
                    PlayerPrefs.SetInt("bust" + i, PlayerPrefs.GetInt("bust" + i) - 1);
                }
                break;
            default:
                Debug.LogError("Error!");
                break;
        }
        UpdateBustCount();
    }

    public void OpenColors()
    {
        bustWindow.SetActive(false);
        colorsMenu.SetActive(true);

        buyWindow.SetActive(false);
        missionButton.SetActive(false);
        missionWindow.SetActive(false);
    }

    public void OpenBusts()
    {
        if (bustWindow.activeSelf == false)
        {
            colorsMenu.SetActive(false);
            bustWindow.SetActive(true);
            missionButton.SetActive(false);
            missionWindow.SetActive(false);
        }
        else if (bustWindow.activeSelf == true)
        {
            missionButton.SetActive(true);
            bustWindow.SetActive(false);
        }
    }

    /// <summary>
    /// Ends a run, either after a death or from ExitToMenu.
    /// </summary>
    public void OpenDieWindow()
    {
        // Resets timeScale first, because the run may have ended while the boost window had slowed
        // time to 0.2.
        Time.timeScale = 1;

        buttonSelectBust.SetBool("open", false);
        cristalsDonatButton.enabled = false;

        // Respawn is offered above 51, while Respawn itself accepts anything above 50.
        if (Controller.instance.GetDistance() > 51)
        {
            respawnButton.SetActive(true);
        }
        else
        {
            respawnButton.SetActive(false);
        }

        pointsAnimation.SetBool("open", true);

        pauseButton.SetBool("open", false);

        joystick.SetBool("open", false);

        BustsController.instance.StopAll();

        cristalsDonatButton.gameObject.SetActive(false);

        zoneIndicator.SetBool("open", false);

        dieMessage.text = Controller.instance.dieMessage;

        Controller.instance.canMove = false;
        Zone.instance.isActive = false;

        buttonSelectBust.SetBool("open", false);

        bustsSelectWindow.SetBool("open", false);
        SetPause();

        dieWindow.SetBool("open", true);

        xText.text = string.Empty;
        collectedDiamonds.text = "+" + Global.instance.currentCristals.ToString();

        // Missions are checked with this run's totals. The destroyed-wall counter is cleared
        // afterwards so that the next run starts from zero.
        MissionManager.instance.CheckTask(new TaskType(TaskType._type.distance), (int)Zone.instance.GetDistanceToPlayer());
        MissionManager.instance.CheckTask(new TaskType(TaskType._type.points), Global.instance.GetTotalPoints());
        MissionManager.instance.CheckTask(new TaskType(TaskType._type.crystals), Global.instance.currentCristals.GetValue());
        MissionManager.instance.CheckTask(new TaskType(TaskType._type.destroyWall), Controller.instance.destroyedWalls);
        Controller.instance.destroyedWalls = 0;


        // The total points go to the leaderboard, which takes a long score; the result is only
        // logged.
        Social.ReportScore(Global.instance.GetTotalPoints(), "YOUR_LEADERBOARD_ID", (bool success) => {
            if (success)
            {
                Debug.Log("ReportScore Success!");
            }
            if(!success)
            {
                Debug.LogError("ReportScore Error!");
            }
        });
    }

    /// <summary>
    /// Gives up the run from the pause window. Closing the pause window lets a waiting Play321
    /// continue, and it then stops because the die window is open.
    /// </summary>
    public void ExitToMenu()
    {
        Time.timeScale = 1;

        xText.text = string.Empty;

        Zone.instance.isActive = false;

        pauseWindow.SetBool("open", false);

        pointsAnimation.SetBool("open", false);

        pauseButton.SetBool("open", false);


        // Random.Range with ints leaves out Languages.mGaveUp, so the index runs from 0 to mGaveUp
        // - 1.
        Controller.instance.dieMessage = Languages.GetMessageGaveUp(Random.Range(0, Languages.mGaveUp));
        OpenDieWindow();
    }

    /// <summary>
    /// SetStart, SetPause and SetContinue switch the player's movement and the zone together; only
    /// SetPause also hides the sticks, and only SetContinue resets timeScale.
    /// </summary>
    public void SetStart()
    {
        Controller.instance.canMove = true;
        Zone.instance.isActive = true;
    }

    public void SetPause()
    {
        sticks.SetActive(false);
        Controller.instance.canMove = false;
        Zone.instance.isActive = false;
    }

    public void SetContinue()
    {
        Time.timeScale = 1;
        Controller.instance.canMove = true;
        Zone.instance.isActive = true;
    }

    /// <summary>
    /// Pausing works only while canMove is true, so during the countdown, a guide or after death
    /// the button does nothing.
    /// </summary>
    public void PauseButton()
    {
        if (pauseWindow.GetBool("open") == false)
        {
            if (Controller.instance.canMove == true)
            {
                // If the slow-motion boost window is open, it is closed and normal time is
                // restored before pausing.
                if (bustsSelectWindow.GetBool("open") == true)
                {
                    bustsSelectWindow.SetBool("open", false);
                    Time.timeScale = 1;
                }
                joystick.SetBool("open", false);
                buttonSelectBust.SetBool("open", false);
                sticks.SetActive(false);
                xText.text = string.Empty;
                pointsAnimation.SetBool("open", true);

                Debug.Log("ПАУЗА");

                bustsSelectWindow.SetBool("open", false);
                pauseWindow.SetBool("open", true);

                pauseButton.SetBool("open", false);

                SetPause();
                isPause = true;
            }
        }
        else if (pauseWindow.GetBool("open") == true)
        {
            sticks.SetActive(true);
            joystick.SetBool("open", true);
            buttonSelectBust.SetBool("open", true);
            pointsAnimation.SetBool("open", false);
            Debug.Log("НЕ ПАУЗА");
            pauseWindow.SetBool("open", false);

            pauseButton.SetBool("open", true);
            SetContinue();
            isPause = false;
        }
    }

    /// <summary>
    /// Unlike PauseButton, this does not check canMove, so it can open the pause window during the
    /// countdown, and Play321 then waits for it to close. It stays inactive on the menu (the player
    /// is inactive there), after death and during a guide.
    /// </summary>
    private void OnApplicationPause()
    {
        if(player.activeSelf == true && dieWindow.GetBool("open") == false && tutorial == false)
        {
            Time.timeScale = 1;
            pauseWindow.SetBool("open", true);
            pauseButton.SetBool("open", false);
            pointsAnimation.SetBool("open", true);
            buttonSelectBust.SetBool("open", false);
            bustsSelectWindow.SetBool("open", false);
            SetPause();
            isPause = true;
        }
    }

    /// <summary>
    /// The price is cost minus secureNummer, the same figure UpdateBustCount shows. For example,
    /// 700 crystals buys a boost priced at 700.
    /// </summary>
    public void BuyBust(int i)
    {
        if (Global.instance.cristals.GetValue()
            >=
            BustsController.instance.costs[i] - secureNummer)
        {
            // Global charges the price, and then the stored count rises by one; only the first
            // count label is rewritten, with a lowercase "x".
            Global.instance.BuyBust(BustsController.instance.costs[i] - secureNummer);

            int count = PlayerPrefs.GetInt("bust" + i);

            MissionManager.instance.CheckTask(new TaskType(TaskType._type.buyBust), 1);
            PlayerPrefs.SetInt("bust" + i, count + 1);
            bustCountText[i].text = "x" + (count + 1);
        }
    }

    /// <summary>
    /// Grants boosts without charge: a stored 2 plus a count of 3 gives 5, shown as "x5".
    /// </summary>
    public void AddBust(int bustID, int count)
    {
        int bust = PlayerPrefs.GetInt("bust" + bustID);
        PlayerPrefs.SetInt("bust" + bustID, bust + count);
        bustCountText[bustID].text = "x" + (bust + count);
    }

    /// <summary>
    /// Resets Global, Controller and Zone, and swaps the in-game player back for the menu model.
    /// The menu controls come back a second later in ReturnToMenu.
    /// </summary>
    public void SetRestart()
    {
        Global.instance.Restart();
        Controller.instance.Restart();
        Zone.instance.Restart();
        pointsText.SetActive(false);
        zoneIndicator.SetBool("open", false);
        bustsSelectWindow.SetBool("open", false);
        buttonSelectBust.SetBool("open", false);

        player.SetActive(false);
        playerMenu.SetActive(true);
        dieWindow.SetBool("open", false);
  

        BustsController.instance.StopAll();

        StartCoroutine(ReturnToMenu());

    }

    /// <summary>
    /// After a one-second wait it restores the home buttons, refreshes missions and clears the
    /// spawned level objects.
    /// </summary>
    public IEnumerator ReturnToMenu()
    {
        yield return new WaitForSeconds(1f);
        cristalsDonatButton.enabled = true;
        playButton.SetBool("open", true);
        x2Tablo.SetBool("open", true);
        cristalsDonatButton.gameObject.SetActive(true);
        menuButton.SetBool("open", true);
        optionsButton.SetBool("open", true);
        BuyMenuButton.SetActive(true);
        missionButton.SetActive(true);

        MissionManager.instance.UpdateInfoAfterGame();

        isMenu = true;
        // Destroy takes effect only at the end of the frame, so childCount stays fixed during
        // these loops and the index reaches every child.
        for (int i = 0; i < Global.instance.objects.transform.childCount; i++)
        {
            Destroy(Global.instance.objects.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < Global.instance.sectors.transform.childCount; i++)
        {
            Destroy(Global.instance.sectors.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Color ids 25-28 never open the buy window. A locked color opens it only if the player can
    /// afford it; for example, cost 800 with secureNummer 100 needs 700 crystals. An unlocked color
    /// is selected and saved at once.
    /// </summary>
    public void OpenBuyWindow(int i)
    {
        buyText.color = ColorBase.instance.colors[i];
        if (ColorBase.instance.colorIsOpen[i] == 0 && i != 25 && i != 26 && i != 27 && i != 28)
        {
            if (Global.instance.cristals.GetValue() >= 
                ColorBase.instance.Cost[i] - secureNummer)
            {
                buyWindow.SetActive(true);
                buyColorID = i;
            }
            else
            {
                buyWindow.SetActive(false);
            }
        }
        else
        {
            buyWindow.SetActive(false);
        }
        if (ColorBase.instance.colorIsOpen[i] == 1)
        {
            PlayerPrefs.SetInt("currentColor", i);
            ColorBase.instance.UpdateSelectedColor(i);
            buyWindow.SetActive(false);
        }
    }

    /// <summary>
    /// The price is checked again, because crystals may have changed since OpenBuyWindow.
    /// </summary>
    public void BuyColor()
    {
        if (Global.instance.cristals.GetValue() >= ColorBase.instance.Cost[buyColorID] - secureNummer)
        {
            Global.instance.Buy(ColorBase.instance.Cost[buyColorID] - secureNummer);
            ColorBase.instance.SetColor(buyColorID);
            PlayerPrefs.SetInt("currentColor", buyColorID);
            MissionManager.instance.CheckTask(new TaskType(TaskType._type.buyColor), 1);
            // The color is marked open before SaveColor, so the saved state includes it.
            ColorBase.instance.colorIsOpen[buyColorID] = 1;
            ColorBase.instance.SaveColor();
            ColorBase.instance.colorIsOpen[buyColorID] = 1;
            ColorBase.instance.playerColors.Add(ColorBase.instance.colors[buyColorID]);
            // The shop tile is found by child index, so the children of colorShop must follow the
            // color ids; the tile's crystal icon and price text are cleared.
            ColorBase.instance.colorShop.transform.GetChild(buyColorID).Find("Cristal").gameObject.SetActive(false);
            ColorBase.instance.colorShop.transform.GetChild(buyColorID).Find("Text").GetComponent<Text>().text =
            string.Empty;
            ColorBase.instance.UpdateSelectedColor(buyColorID);
            buyWindow.SetActive(false);
        }
    }

    /// <summary>
    /// Disabling an AudioSource component stops its sound. The saved 0 or 1 is what Start reads on
    /// the next launch.
    /// </summary>
    public void SetMusicState()
    {
        if (musicState == true)
        {
            musicMenu.enabled = false;
            musicGame.enabled = false;
            musicState = false;
            PlayerPrefs.SetInt("music", 0);
            musicButton.sprite = musicOff;
        }
        else if (musicState == false)
        {
            musicMenu.enabled = true;
            musicGame.enabled = true;
            musicState = true;
            PlayerPrefs.SetInt("music", 1);
            musicButton.sprite = musicOn;
        }
    }

    /// <summary>
    /// Setting tutorial to true keeps OnApplicationPause from opening the pause window while a
    /// guide is on screen; SetPause stops movement and the zone.
    /// </summary>
    public void OpenGuide()
    {
        tutorial = true;
        SetPause();
        joystick.SetBool("open", false);
        buttonSelectBust.SetBool("open", false);
        xText.gameObject.SetActive(false);
        pointsText.SetActive(false);
        bustsSelectWindow.SetBool("open", false);
        pauseButton.SetBool("open", false);
        CloseGuideButton.SetActive(true);
    }

    /// <summary>
    /// Closes whichever guide is showing, marks it as seen and brings the in-game controls back.
    /// </summary>
    public void CloseGuide()
    {
        joystick.SetBool("open", true);
        buttonSelectBust.SetBool("open", true);
        pointsText.SetActive(true);
        xText.gameObject.SetActive(true);
        pauseButton.SetBool("open", true);
        sticks.SetActive(true);
        // Closing the first guide starts the countdown that Play skipped.
        if (Guide0.activeSelf == true)
        {
            _321.SetActive(true);
            StartCoroutine(Play321());
            Guide0.SetActive(false);
        }
        if (Guide2.activeSelf == true)
        {
            PlayerPrefs.SetInt("guide2", 1);
            Guide2.SetActive(false);
        }
        if (Guide1.activeSelf == true)
        {
            PlayerPrefs.SetInt("guide1", 1);
            Guide1.SetActive(false);
        }
        if(Guide3.activeSelf == true)
        {
            PlayerPrefs.SetInt("guide3", 1);
            Guide3.SetActive(false);
        }
        if(Guide4.activeSelf == true)
        {
            PlayerPrefs.SetInt("guide4", 1);
            Guide4.SetActive(false);
        }

        CloseGuideButton.SetActive(false);

        // On the first run, guide0 is set here, and movement stays off for Play321 to enable; on
        // later guides play resumes at once.
        if(PlayerPrefs.GetInt("guide0") != 0)
        {
            SetContinue();
        }
        else
        {
            PlayerPrefs.SetInt("guide0", 1);
        }
        tutorial = false;
    }

    /// <summary>
    /// Marks every guide as seen and shows the home buttons that Start kept hidden on a first
    /// launch.
    /// </summary>
    public void CloseAllGuide()
    {
        PlayerPrefs.SetInt("guide0", 1);
        PlayerPrefs.SetInt("guide1", 1);
        PlayerPrefs.SetInt("guide2", 1);
        PlayerPrefs.SetInt("guide3", 1);
        PlayerPrefs.SetInt("guide4", 1);

        missionButton.SetActive(true);
        x2Tablo.SetBool("open", true);
        menuButton.SetBool("open", true);
        optionsButton.SetBool("open", true);
        cristalsDonatButton.gameObject.SetActive(true);
        StartGuideWindow.SetActive(false);
    }

    /// <summary>
    /// Opens the language panel only; CloseButton is what closes it.
    /// </summary>
    public void LanguagesMenu()
    {
        if(languageMenu.activeSelf == false)
        {
            languageMenu.SetActive(true);
            menuButton.SetBool("open", false);
            optionsButton.SetBool("open", false);
            nMenuList.SetActive(false);
            nOptionsList.SetActive(false);
            closeButton.SetActive(true);
            donatWindow.SetActive(false);
            playButton.SetBool("open", false);
            colorsMenu.SetActive(false);
            bustWindow.SetActive(false);
            missionButton.SetActive(false);
            missionWindow.SetActive(false);
        }

    }

    public void OpenLeaderBoardUI()
    {
        Debug.Log("# ShowLeaderboardUI!");
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Signs out of Google Play Games when the app exits.
    /// </summary>
    private void OnApplicationQuit()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    /// <summary>
    /// Toggles the developers window and keeps the mission button out of view while it is open.
    /// </summary>
    public void OpenDevelopersWindow()
    {
        if (develoversWindow.activeSelf == false)
        {
            develoversWindow.SetActive(true);
            missionButton.SetActive(false);
            missionWindow.SetActive(false);
            nMenuList.SetActive(false);
        }
        else if (develoversWindow.activeSelf == true)
        {
            develoversWindow.SetActive(false);
            missionButton.SetActive(true);
        }
    }

    /// <summary>
    /// Opening the mission window calls CloseDonatWindow, which also reopens the menu, options and
    /// play animators and shows the mission button; the buy menu button is hidden.
    /// </summary>
    public void OpenMissionWindow()
    {
        if(missionWindow.activeSelf == false)
        {
            missionWindow.SetActive(true);
            CloseDonatWindow();
            nOptionsList.SetActive(false);
            nMenuList.SetActive(false);
            shopWindow.SetActive(false);
            colorsMenu.SetActive(false);
            bustWindow.SetActive(false);
            BuyMenuButton.SetActive(false);
        }
        else if(missionWindow.activeSelf == true)
        {
            missionWindow.SetActive(false);
        }
    }
}
