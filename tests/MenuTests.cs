/*
 * Drives the game through the host's commands and checks menus, pause, runs, ads, shops, missions,
 * language, music, guides, the leaderboard and purchases, both on screen and in the preferences
 * they write. Each test starts from GameTest's reset, boots with chosen preferences, and then runs
 * command strings such as "Menu.Play" or "wait 3.2", where a wait lets the given seconds pass.
 * Results are read from the game's singletons. Outside services answer as Services.cs sets them:
 * ads end as Advertisement.result says, purchases are paid only after UnityPurchasing.pays is set,
 * and PlayGamesPlatform keeps the best score of each board.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MenuTests : GameTest
{
    static MissionManager Missions { get { return MissionManager.instance; } }

    [Fact]
    public void BootWritesEveryDefaultAndLoadsTheGame()
    {
        // Loads scene 0 straight from the registered builders rather than through Boot, so no
        // preference is written first and every value checked is one the game wrote for itself.
        Scenes.Register();
        Loop.Load(0);
        Loop.Frame(Host.FrameLength);

        // The unlock string holds one character per colour, 31 in all, and the first three colours
        // are owned; buying a colour later sets its position to 1.
        Assert.Equal("1110000000000000000000000000000", PlayerPrefs.GetString("save"));
        Assert.Equal(Scenes.ColorCount, PlayerPrefs.GetString("save").Length);
        // -1 is no index of the track list, so any first pick differs from it.
        Assert.Equal(-1, PlayerPrefs.GetInt("lastMusic"));
        Assert.Equal(Languages.GetLanguageId(Application.systemLanguage.ToString()), PlayerPrefs.GetInt("language"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        foreach (string key in new[] { "currentColor", "crystals", "bust0", "bust3", "guide0", "guide4", "mission", "state1", "state2", "bonusGP" })
        {
            Assert.True(PlayerPrefs.HasKey(key), key);
        }
        Assert.NotNull(GameObject.Find("SCRIPTS"));
        Assert.Null(GameObject.Find("Studio"));
    }

    [Fact]
    public void MenuOpensWithTheSavedState()
    {
        // Each saved value shows in the menu: 42 crystals as text, colour 1 on the light, mission
        // 1 as X2 with a single task, two stored boosts of kind 0 as X2, and music 0 as the off
        // sprite.
        Boot(("crystals", 42), ("currentColor", 1), ("mission", 1), ("music", 0), ("bust0", 2));

        Assert.Equal("42", Global.instance.cristalsText.text);
        Assert.Equal(ColorBase.instance.colors[1], ColorBase.instance.light.color);
        Assert.Equal("X2", Missions.TaskButtonText.text);
        Assert.Equal("Collected points:", Missions.missionName1.text);
        Assert.False(Missions.missionName2.gameObject.activeSelf);
        Assert.Equal("X2", Menu.bustCountText[0].text);
        Assert.Equal(new[] { "5", "5", "10", "5" }, Menu.bustPrice.Select(t => t.text));
        Assert.False(Menu.musicState);
        Assert.Same(Menu.musicOff, Menu.musicButton.sprite);
        // No guide key is set, so the start guide opens and the mission button stays hidden until
        // the guides are closed.
        Assert.True(Menu.StartGuideWindow.activeSelf);
        Assert.False(Menu.missionButton.activeSelf);
        // Boot signs the player in through PlayGamesPlatform, whose sign-in succeeds at once.
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void PauseStopsAndResumesPlay()
    {
        Boot();
        // Focus lost during the countdown: play waits until the pause window is closed.
        Run("Menu.CloseAllGuide", "Menu.Play", "wait 1", "pause", "wait 3");
        // After 4 s in all, past the 3 s count, neither the player nor the zone has started.
        Assert.False(Controller.instance.canMove);
        Assert.False(Zone.instance.isActive);
        // Closing the window starts play within 0.1 s, and the count is not shown again.
        Run("Menu.PauseButton", "wait 0.1");
        Assert.True(Controller.instance.canMove);
        Assert.False(Menu._321.activeSelf);

        // In live play the button pauses and resumes, and it stops and restarts movement and the
        // zone together.
        Run("Menu.PauseButton");
        Assert.True(Menu.isPause);
        Assert.False(Controller.instance.canMove);
        Assert.False(Zone.instance.isActive);
        Assert.True(Menu.pauseWindow.GetBool("open"));

        Run("Menu.PauseButton");
        Assert.False(Menu.isPause);
        Assert.True(Controller.instance.canMove);
        Assert.True(Zone.instance.isActive);

        // A focus loss in live play opens the same window as the button.
        Run("pause");
        Assert.True(Menu.isPause);
        Assert.True(Menu.pauseWindow.GetBool("open"));
    }

    [Fact]
    public void PauseIsRefusedOutsideLivePlay()
    {
        Boot();
        // On the menu, a focus loss opens no pause window.
        Run("pause");
        Assert.False(Menu.pauseWindow.GetBool("open"));

        // Right after Play, while the count runs, the button is refused, even though a focus loss
        // at that point is accepted, as PauseStopsAndResumesPlay shows.
        Run("Menu.CloseAllGuide", "Menu.Play", "Menu.PauseButton");
        Assert.False(Menu.pauseWindow.GetBool("open"));
    }

    [Fact]
    public void GivingUpEndsTheRunAndChecksTheMissions()
    {
        StartRun();
        // The move to z 30 counts as 30 units of distance, and after the run ends the distance
        // task reads 30 of its 100.
        MovePlayer(new Vector3(0, 0.5f, 30));

        Run("Menu.ExitToMenu");

        // The message may be any of the five given-up texts, so the random pick does not matter.
        Assert.Contains(Menu.dieMessage.text, Enumerable.Range(0, 5).Select(Languages.GetMessageGaveUp));
        Assert.True(Menu.dieWindow.GetBool("open"));
        Assert.False(Controller.instance.canMove);
        Missions.UpdateText();
        Assert.Equal("30/100", Missions.text2.text);

        // Given up from a pause window opened during the countdown: the count starts no play.
        Run("Menu.SetRestart", "wait 1.1", "Menu.Play", "wait 1", "pause", "Menu.ExitToMenu", "wait 3");
        // The run given up from the pause window has still not started after 3 s, and the count
        // display is gone.
        Assert.False(Controller.instance.canMove);
        Assert.False(Zone.instance.isActive);
        Assert.False(Menu._321.activeSelf);
    }

    [Fact]
    public void BackToMenuResetsTheRunAndClearsTheWorld()
    {
        StartRun();
        MovePlayer(new Vector3(0, 0.5f, 10.5f));
        Spawn("Cristal", new Vector3(0, 0.4f, -8)).transform.SetParent(Global.instance.objects.transform);
        // Giving up and choosing restart resets the menu at once: the player is hidden, the menu
        // figure is shown and the points are 0. The play button opens only after the 1.1 s wait.
        Run("Menu.ExitToMenu", "Menu.SetRestart");

        Assert.False(Global.instance.player.gameObject.activeSelf);
        Assert.True(Menu.playerMenu.activeSelf);
        Assert.Equal(0UL, Global.instance.points);
        Assert.False(Menu.playButton.GetBool("open"));

        Run("wait 1.1");
        Assert.True(Menu.playButton.GetBool("open"));
        Assert.True(Menu.isMenu);
        // The 10.5 units covered are stored as 10 in state2, the distance task's progress.
        Assert.Equal(10, PlayerPrefs.GetInt("state2"));
        // The tiles and the crystal placed under objects are cleared.
        Assert.Equal(0, Global.instance.sectors.transform.childCount);
        Assert.Equal(0, Global.instance.objects.transform.childCount);
    }

    [Fact]
    public void RewardedAdsRespawnAndGiveCrystals()
    {
        StartRun();
        Zone.instance.speed = 0;
        Zone.instance.transform.localScale = new Vector3(80, 80, 80);
        MovePlayer(new Vector3(0, 0.5f, 60));
        Run("Menu.ExitToMenu");
        Assert.True(Menu.respawnButton.activeSelf);

        // The respawn ad brings the zone's scale from the 80 set above to 30, within one unit,
        // closes the die window and resumes play.
        Run("Menu.WatchRespawnAd");
        Assert.Equal(30, Zone.instance.transform.localScale.x, 1);
        Assert.False(Menu.dieWindow.GetBool("open"));
        Assert.True(Controller.instance.canMove);
        Assert.True(Zone.instance.isActive);

        // A watched crystals ad pays 10 crystals, saves them at once and shows them in the bonus
        // window.
        Run("Menu.WatchCristalsAd");
        Assert.Equal(10, Global.instance.cristals.GetValue());
        Assert.Equal(10, PlayerPrefs.GetInt("crystals"));
        Assert.True(Missions.bonusWindow.activeSelf);
        Assert.Equal("10", Missions.bonusText[0].text);
    }

    [Theory]
    [InlineData(UnityEngine.Advertisements.ShowResult.Skipped)]
    [InlineData(UnityEngine.Advertisements.ShowResult.Failed)]
    public void AnUnwatchedRespawnAdRestarts(UnityEngine.Advertisements.ShowResult result)
    {
        StartRun();
        MovePlayer(new Vector3(0, 0.5f, 60));
        Run("Menu.ExitToMenu");
        UnityEngine.Advertisements.Advertisement.result = result;

        // A skipped ad and a failed ad both end like a restart: the player is hidden, the die
        // window closes and movement stays off.
        Run("Menu.WatchRespawnAd");

        Assert.False(Global.instance.player.gameObject.activeSelf);
        Assert.False(Menu.dieWindow.GetBool("open"));
        Assert.False(Controller.instance.canMove);
    }

    [Fact]
    public void X2AdCountsDownInMinutesAndSeconds()
    {
        Boot();
        // The labels fit a 300 s count. After 1 s it shows 4:59. After 1 + 233.5 = 234.5 s, 65.5 s
        // are left, shown as 1:05. Another 66 s passes 300 s, so the label is X2 again and double
        // farming ends.
        Run("Menu.WatchX2Ad", "wait 1");
        Assert.True(Global.instance.doubleFarm);
        Assert.Equal("4:59", AdController.instance.x2Text.text);
        Assert.False(AdController.instance.x2Cristal.activeSelf);

        Run("wait 233.5");
        Assert.Equal("1:05", AdController.instance.x2Text.text);

        Run("wait 66");
        Assert.Equal("X2", AdController.instance.x2Text.text);
        Assert.False(Global.instance.doubleFarm);
        Assert.True(AdController.instance.x2Cristal.activeSelf);
    }

    [Fact]
    public void BoostShopSellsStoresAndUsesBoosts()
    {
        StartRun(("crystals", 7));

        // Seven crystals less boost 0's price of 5 leave 2, and the stored count reads x1.
        Run("Menu.BuyBust 0");
        Assert.Equal(2, Global.instance.cristals.GetValue());
        Assert.Equal(1, PlayerPrefs.GetInt("bust0"));
        Assert.Equal("x1", Menu.bustCountText[0].text);

        Run("Menu.OpenSelectBustWindow");
        // The selection window slows time to 0.2. Choosing boost 0 and closing the window restores
        // 1, spends the stored boost and sets the boosted speed.
        Assert.Equal(0.2f, Time.timeScale);
        Run("Menu.UseBust 0", "Menu.OpenSelectBustWindow", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("bust0"));
        Assert.Equal(Controller.instance.bustedSpeed, Controller.instance.speed);
    }

    [Fact]
    public void BoostPricesCancelTheSecureOffset()
    {
        Boot(("crystals", 9));
        Assert.Equal("10", Menu.bustPrice[2].text);

        // Boost 2 costs 10, more than the 9 held, so nothing is bought. Boost 3 costs 5 and leaves
        // 9 - 5 = 4, both in the counter and in the preferences.
        Run("Menu.BuyBust 2");
        Assert.Equal(9, Global.instance.cristals.GetValue());
        Assert.Equal(0, PlayerPrefs.GetInt("bust2"));

        Run("Menu.BuyBust 3");
        Assert.Equal(4, Global.instance.cristals.GetValue());
        Assert.Equal(4, PlayerPrefs.GetInt("crystals"));
    }

    [Fact]
    public void ABoostIsUsedOnlyWhenOneIsStored()
    {
        StartRun();

        // With no boost 2 stored, using it changes nothing: no destroys are counted, the count
        // stays 0 and the indicator stays off.
        Run("Menu.UseBust 2", "wait 0.1");

        Assert.Equal(0, BustsController.instance.destroys);
        Assert.Equal(0, PlayerPrefs.GetInt("bust2"));
        Assert.False(BustsController.instance.hammerBustIndivator.activeSelf);
    }

    [Fact]
    public void ColourShopSelectsOwnedAndBuysAffordableColours()
    {
        // A save made when there were three colours.
        PlayerPrefs.SetString("save", "111");
        Boot(("crystals", 12));

        // Colour 1 is owned in the old save, so opening it selects it without the buy window.
        Run("Menu.OpenBuyWindow 1");
        Assert.Equal(1, PlayerPrefs.GetInt("currentColor"));
        Assert.True(ColorBase.instance.colorShop.transform.GetChild(1).Find("SelectedColor").gameObject.activeSelf);
        Assert.False(Menu.buyWindow.activeSelf);

        Run("Menu.OpenBuyWindow 4");
        Assert.True(Menu.buyWindow.activeSelf);
        // Colour 4 costs 10 of the 12 crystals. The save grows to all 31 characters with position
        // 4 set, and the colour is selected and lit.
        Run("Menu.BuyColor");

        Transform entry = ColorBase.instance.colorShop.transform.GetChild(4);
        Assert.Equal(2, Global.instance.cristals.GetValue());
        Assert.Equal("1110100000000000000000000000000", PlayerPrefs.GetString("save"));
        Assert.Equal(4, PlayerPrefs.GetInt("currentColor"));
        Assert.False(entry.Find("Cristal").gameObject.activeSelf);
        Assert.Equal("", entry.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(ColorBase.instance.colors[4], ColorBase.instance.light.color);
        Assert.False(Menu.buyWindow.activeSelf);
    }

    [Fact]
    public void ColoursBeyondTheCrystalsOrUniqueAreNotSold()
    {
        Boot(("crystals", 200));
        // Colour 26 is not offered even with 200 crystals.
        Run("Menu.OpenBuyWindow 26");
        Assert.False(Menu.buyWindow.activeSelf);

        // With 14 crystals, colour 5, priced at 15, is not offered either, and the save keeps its
        // default.
        Global.instance.cristals = new Global.SecureInt(14);
        Run("Menu.OpenBuyWindow 5");
        Assert.False(Menu.buyWindow.activeSelf);
        Assert.Equal("15", ColorBase.instance.colorShop.transform.GetChild(5).Find("Text").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("1110000000000000000000000000000", PlayerPrefs.GetString("save"));
    }

    [Fact]
    public void TheUnlockStringOpensShopEntriesAndColoursKeepTheirAlpha()
    {
        // Colours 0, 26 and 30 are owned. Entry 30 shows its key and no crystal icon, entry 26
        // shows no key, and unowned colour 3 shows its price of 5.
        PlayerPrefs.SetString("save", "1000000000000000000000000010001");
        Boot();
        Transform shop = ColorBase.instance.colorShop.transform;
        Assert.False(shop.GetChild(26).Find("key").gameObject.activeSelf);
        Assert.True(shop.GetChild(30).Find("key").gameObject.activeSelf);
        Assert.False(shop.GetChild(30).Find("Cristal").gameObject.activeSelf);
        Assert.Equal("5", shop.GetChild(3).Find("Text").GetComponent<UnityEngine.UI.Text>().text);

        Run("ColorBase.SelectColor 30");
        Color chosen = ColorBase.instance.colors[30];
        // Selecting colour 30 keeps its RGB and gives each target its own alpha: 0.5 on buttons,
        // 0.8 on texts and 0.3 on the player effect, while the zone material gets the full colour.
        Assert.Equal(new Color(chosen.r, chosen.g, chosen.b, 0.5f), ColorBase.instance.buttons[0].color);
        Assert.Equal(new Color(chosen.r, chosen.g, chosen.b, 0.8f), ColorBase.instance.texts[0].color);
        Assert.Equal(new Color(chosen.r, chosen.g, chosen.b, 0.3f), ColorBase.instance.playerEffectMaterial.GetColor("_BaseColor"));
        Assert.Equal(chosen, ColorBase.instance.zoneMat.color);

        Run("ColorBase.SetRandomColor");
        // A random colour is picked only from the owned ones.
        Assert.Contains(ColorBase.instance.light.color, new[] { 0, 26, 30 }.Select(i => ColorBase.instance.colors[i]));
    }

    [Fact]
    public void MissionsCapProgressPayPrizesAndMoveOn()
    {
        Boot();
        // Progress is capped: 25 crystals show as 10/10, and the bonus button appears only once
        // the distance task is full too.
        Missions.CheckTask(new TaskType(TaskType._type.crystals), 25);
        Assert.Equal("10/10", Missions.text1.text);
        Assert.False(Missions.BonusButton.activeSelf);

        Missions.CheckTask(new TaskType(TaskType._type.distance), 150);
        Assert.Equal("100/100", Missions.text2.text);
        Assert.True(Missions.BonusButton.activeSelf);
        // state2 keeps the capped 100, not the 150 reported.
        Assert.Equal(100, PlayerPrefs.GetInt("state2"));

        // The bonus pays 20 crystals and one boost 0, then moves to mission 1 with points doubled
        // and a fresh first task at 0/500. The bonus window opens without its third prize.
        Run("MissionManager.GetBonus");
        Assert.Equal(20, Global.instance.cristals.GetValue());
        Assert.Equal(1, PlayerPrefs.GetInt("bust0"));
        Assert.Equal(1, PlayerPrefs.GetInt("mission"));
        Assert.Equal(2, Global.instance.pointsProcent);
        Assert.Equal("X2", Missions.TaskButtonText.text);
        Assert.Equal("0/500", Missions.text1.text);
        Assert.True(Missions.bonusWindow.activeSelf);
        Assert.False(Missions.bonusObject[2].activeSelf);

        Run("MissionManager.CloseBonusWindow");
        Assert.False(Missions.bonusWindow.activeSelf);
        // Closing the bonus window shows the mission button again.
        Assert.True(Menu.missionButton.activeSelf);
    }

    [Fact]
    public void TheLastMissionHidesTheCountersAndCountsNothing()
    {
        Boot(("mission", 2));
        // One wall death and three zone deaths finish mission 2. Taking its bonus gives X4 and
        // hides the counters.
        Missions.CheckTask(new TaskType(TaskType._type.dieWall), 1);
        Missions.CheckTask(new TaskType(TaskType._type.dieZone), 3);
        Run("MissionManager.GetBonus");

        Assert.Equal("X4", Missions.TaskButtonText.text);
        Assert.Equal(4, Global.instance.pointsProcent);
        Assert.False(Missions.slider1.gameObject.activeSelf);
        Assert.False(Missions.missionName2.gameObject.activeSelf);

        // Booting at mission 3 shows no task, and a report there counts nothing, so the text reads
        // 0/0.
        Boot(("mission", 3));
        Missions.CheckTask(new TaskType(TaskType._type.dieWall), 1);
        Missions.UpdateText();
        Assert.False(Missions.missionName1.gameObject.activeSelf);
        Assert.Equal("0/0", Missions.text1.text);
    }

    [Fact]
    public void LanguageSwitchRewritesLabelsCaptionsAndFlags()
    {
        Boot();
        // Language 2 rewrites the labels, the mission captions and the saved choice together,
        // gives the chosen flag its own sprite and leaves the other flags their plain one.
        Run("LanguageSystem.SetLanguage 2");

        Assert.Equal("Klick auf GO, um zu anfangen!", GameObject.Find("label_tabGo").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(2, PlayerPrefs.GetInt("language"));
        Assert.Equal("Gesammelte Kristalle:", Missions.missionName1.text);
        LanguageSystem languages = LanguageSystem.instance;
        Assert.Equal("languages/21", languages.languageButton[2].sprite.name);
        Assert.Equal("languages/00", languages.languageButton[0].sprite.name);
        Assert.Equal("languages/20", languages.languageMenuButton.sprite.name);
    }

    [Fact]
    public void MusicSwitchIsSavedAndEachRunPicksAnotherTrack()
    {
        Boot();
        // Turning music off saves 0 and disables the game track; turning it on again saves 1 and
        // enables the menu track.
        Run("Menu.SetMusicState");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.False(Menu.musicGame.enabled);
        Run("Menu.SetMusicState");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(Menu.musicMenu.enabled);

        MusicController music = MusicController.instance;
        // Five runs in a row each pick a track other than the last one and save its index in
        // lastMusic.
        for (int run = 0; run < 5; run++)
        {
            int last = PlayerPrefs.GetInt("lastMusic");
            Run("Menu.Play");
            int picked = System.Array.IndexOf(music.musicList, music.musicSource.clip);
            Assert.NotEqual(last, picked);
            Assert.Equal(picked, PlayerPrefs.GetInt("lastMusic"));
        }
    }

    [Fact]
    public void GuidesLeadTheFirstRunAndAreRemembered()
    {
        Boot();
        // The first Play shows guide 0 before any count. Closing it saves guide0 and starts the
        // count, and after the count guide 1 holds movement until it is closed too.
        Run("Menu.Play");
        Assert.True(Menu.Guide0.activeSelf);
        Assert.True(Menu.tutorial);
        Assert.False(Menu._321.activeSelf);

        Run("Menu.CloseGuide");
        Assert.Equal(1, PlayerPrefs.GetInt("guide0"));
        Assert.True(Menu._321.activeSelf);
        Run("wait 3.2");
        Assert.True(Menu.Guide1.activeSelf);
        Assert.False(Controller.instance.canMove);

        Run("Menu.CloseGuide");
        Assert.Equal(1, PlayerPrefs.GetInt("guide1"));
        Assert.True(Controller.instance.canMove);
        Assert.False(Menu.tutorial);
    }

    [Fact]
    public void SkippingTheGuidesMarksAllFiveDone()
    {
        Boot();
        // Skipping saves all five guide keys, closes the start guide and shows the mission button.
        Run("Menu.CloseAllGuide");

        Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(1, PlayerPrefs.GetInt("guide" + i)));
        Assert.False(Menu.StartGuideWindow.activeSelf);
        Assert.True(Menu.missionButton.activeSelf);
    }

    [Fact]
    public void MenuButtonsSwitchTheirWindows()
    {
        Boot(("guide0", 1));
        // Each open call toggles its window, and opening one list closes the other.
        Run("Menu.OpenOptionsList");
        Assert.True(Menu.nOptionsList.activeSelf);
        Run("Menu.OpenMenuList");
        Assert.True(Menu.nMenuList.activeSelf);
        Assert.False(Menu.nOptionsList.activeSelf);
        Run("Menu.OpenMenuList");
        Assert.False(Menu.nMenuList.activeSelf);

        Run("Menu.OpenShop", "Menu.OpenColors");
        Assert.True(Menu.shopWindow.activeSelf);
        Assert.True(Menu.colorsMenu.activeSelf);
        // Opening the boosts page swaps out the colours page. CloseButton then closes the shop and
        // opens the play button again.
        Run("Menu.OpenBusts");
        Assert.True(Menu.bustWindow.activeSelf);
        Assert.False(Menu.colorsMenu.activeSelf);
        Run("Menu.CloseButton");
        Assert.False(Menu.shopWindow.activeSelf);
        Assert.False(Menu.bustWindow.activeSelf);
        Assert.True(Menu.playButton.GetBool("open"));

        Run("Menu.OpenBustWindow");
        Assert.True(Menu.bustWindow.activeSelf);
        Assert.True(Menu.closeButton.activeSelf);
        Run("Menu.OpenDonatWindow");
        Assert.True(Menu.donatWindow.activeSelf);
        Assert.False(Menu.bustWindow.activeSelf);
        Run("Menu.CloseDonatWindow");
        Assert.False(Menu.donatWindow.activeSelf);

        Run("Menu.LanguagesMenu");
        Assert.True(Menu.languageMenu.activeSelf);
        Run("Menu.CloseButton", "Menu.OpenDevelopersWindow");
        Assert.True(Menu.develoversWindow.activeSelf);
        // Opening the missions closes the developers window and hides the buy button.
        Run("Menu.OpenDevelopersWindow", "Menu.OpenMissionWindow");
        Assert.False(Menu.develoversWindow.activeSelf);
        Assert.True(Menu.missionWindow.activeSelf);
        Assert.False(Menu.BuyMenuButton.activeSelf);
        Run("Menu.OpenMissionWindow");
        Assert.False(Menu.missionWindow.activeSelf);
    }

    [Fact]
    public void ScoreGoesToTheLeaderboardAndQuitSignsOut()
    {
        StartRun();
        // A bonus of 2000000 points makes the score large. Each give-up reports it, and the
        // leaderboard lists only the best score of the board, 2000005.
        Global.instance.pointsBonus = 2000000;
        Run("wait 0.1");

        Assert.Contains("ReportScore Success!", Logged(() => Run("Menu.ExitToMenu")));
        Run("Menu.SetRestart", "wait 1.1", "Menu.Play", "wait 3.2");
        Assert.Contains("ReportScore Success!", Logged(() => Run("Menu.ExitToMenu")));
        Assert.Contains("Leaderboard " + GPGSIds.leaderboard_blange + ": 2000005", Logged(() => Run("Menu.OpenLeaderBoardUI")));

        // Quitting signs the player out.
        Host.Quit();
        Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void LinkGivesItsBonusOnce()
    {
        Boot();
        // The link is logged and pays 5 crystals. It saves bonusGP and hides its donate button, so
        // the bonus is not offered again.
        Assert.Contains("Opened https://example.org/game", Logged(() => Run("Menu.OpenLink https://example.org/game")));

        Assert.Equal(5, Global.instance.cristals.GetValue());
        Assert.Equal(1, PlayerPrefs.GetInt("bonusGP"));
        Run("MissionManager.CloseBonusWindow", "Menu.OpenDonatWindow");
        Assert.False(Menu.donatButton1.activeSelf);
    }

    [Fact]
    public void CrystalsArePaidOnlyForAPaidPurchase()
    {
        Boot();
        // Before pays is set, the store declines the purchase and no crystals come. Afterwards 500
        // are added and saved.
        Assert.Contains("Purchase failed", Logged(() => Run("shop.BuyMoney 100", "PurchaseManager.BuyConsumable 0")));
        Assert.Equal(0, Global.instance.cristals.GetValue());

        UnityPurchasing.pays = true;
        Run("shop.BuyMoney 500", "PurchaseManager.BuyConsumable 1");
        Assert.Equal(500, Global.instance.cristals.GetValue());
        Assert.Equal(500, PlayerPrefs.GetInt("crystals"));
    }

    [Fact]
    public void QuitSavesTheCrystalsAndEndsTheGame()
    {
        Boot();
        Global.instance.cristals = new Global.SecureInt(33);

        // Execute returns false for Menu.Quit. After Host.Quit, the 33 crystals are saved and the
        // black screen is opening.
        Assert.False(Host.Execute("Menu.Quit"));
        Host.Quit();

        Assert.Equal(33, PlayerPrefs.GetInt("crystals"));
        Assert.Equal("blackScreenOpen", Menu.blackScreen.state);
    }
}
