/*
 * Checks the menu and cutscene scripts, the level end screen, the ads manager and the log console.
 * Each test builds a small object tree with SceneBuilder's Make, activates the root and lets
 * start-up code run through Run. It then calls the scripts' public handlers and checks active
 * flags, texts, PlayerPrefs values and the active scene name. The SceneTest constructor resets the
 * scene, timeScale and prefs, so no test sees another's leftovers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneBuilder;

/// <summary>The menus, cutscenes, the level end screen, ads, the console.</summary>
public class ScreenTests : SceneTest
{
    /// <summary>
    /// Three guns, each with a camera entry and an image; only the Pistol entries are made without
    /// the false flag, so index 0 is the gun shown at start. The 0.1 s run lets the script's
    /// start-up code finish before any button handler is called.
    /// </summary>
    static CarSelectionScript GunSelection()
    {
        var root = Make("GunSelection");
        var camera = Make<Camera>("Main Camera", root).gameObject;
        camera.tag = "MainCamera";
        camera.AddComponent<AudioSource>();
        var selection = Make<CarSelectionScript>("Selection", root);
        selection.CarSelectionCamra = new[] { Make("Pistol", root), Make("Rifle", root, false), Make("Shotgun", root, false) };
        selection.GunImages = new[] { Make("PistolImage", root), Make("RifleImage", root, false), Make("ShotgunImage", root, false) };
        selection.Loading_image = Make("Loading", root, false);
        selection.guns = Make("Guns", root);
        root.SetActive(true);
        Run(0.1f);
        return selection;
    }

    /// <summary>
    /// A gun counts as shown only when both its camera entry and its image are active, which
    /// catches a switch that updates one list but not the other.
    /// </summary>
    static bool Shows(CarSelectionScript selection, int index) =>
        selection.CarSelectionCamra[index].activeSelf && selection.GunImages[index].activeSelf;

    [Fact]
    public void GunSelectionWrapsAndPlaySavesTheShownGun()
    {
        var selection = GunSelection();
        // From index 0, three Next calls go to 1, then 2, then wrap back to 0.
        selection.Next_SwitchCar();
        Assert.True(Shows(selection, 1) && !selection.GunImages[0].activeSelf);
        selection.Next_SwitchCar();
        selection.Next_SwitchCar();
        Assert.True(Shows(selection, 0) && !selection.CarSelectionCamra[2].activeSelf);
        // A fourth Next lands on index 1, the Rifle, so Play must save that name.
        selection.Next_SwitchCar();
        selection.Play_Btn_Selection();
        Assert.Equal("Rifle", PlayerPrefs.GetString("SelectedCArs"));
        Assert.True(selection.Loading_image.activeSelf);
        // The scene is still Test after 0.3 s and LevelSelection by 0.5 s, so the load waits for a
        // delay that ends between those times.
        Run(0.3f);
        Assert.Equal("Test", ActiveScene);
        Run(0.2f);
        Assert.Equal("LevelSelection", ActiveScene);

        // Each mode button gets its own fresh selection screen.
        GunSelection().Goes_Free_Mode();
        Run(0.1f);
        Assert.Equal("FreeMode", ActiveScene);
        GunSelection().Goes_Career_Mode();
        Run(0.1f);
        Assert.Equal("SceneChooseScreen", ActiveScene);
    }

    [Fact]
    public void PreviousStopsAtTheFirstGun()
    {
        var selection = GunSelection();
        // Previous does not wrap: from index 0 it stays on the Pistol rather than going to the
        // Shotgun, and from 1 two presses still stop at 0.
        selection.Previous_SwitchCar();
        Assert.True(Shows(selection, 0));
        selection.Next_SwitchCar();
        selection.Previous_SwitchCar();
        selection.Previous_SwitchCar();
        Assert.True(Shows(selection, 0) && !selection.CarSelectionCamra[1].activeSelf);
    }

    [Fact]
    public void IntroCutscenePlaysItsPartsAndSkipLoadsThePrison()
    {
        var root = Make("Intro");
        var intro = Make<timeScale>("Cutscene", root);
        intro.PArt1 = Make("Part1", root);
        intro.Part2 = Make("Part2", root, false);
        intro.Part3 = Make("Part3", root, false);
        intro.Strip_ = Make("Strip", root, false);
        intro.Loading = Make("Loading", root, false);
        root.SetActive(true);
        // The 4.9 s and 5.1 s checks place the Part1-to-Part2 switch near the 5 s mark.
        Run(4.9f);
        Assert.True(intro.PArt1.activeSelf && !intro.Part2.activeSelf);
        Run(0.2f);
        Assert.True(!intro.PArt1.activeSelf && intro.Part2.activeSelf);
        // Within 3 more seconds Part2 gives way to Part3 and the strip.
        Run(3f);
        Assert.True(!intro.Part2.activeSelf && intro.Part3.activeSelf && intro.Strip_.activeSelf);
        intro.Skip();
        Assert.True(!intro.Part3.activeSelf && intro.Loading.activeSelf);
        Run(0.1f);
        Assert.Equal("Prison", ActiveScene);
    }

    [Fact]
    public void DialogueTypesItsLinesAndItsSkipLoadsThePrison()
    {
        var root = Make("Communication");
        var talk = Make<Communication>("Communication", root);
        talk.SkipBtn = Make("Skip", root, false);
        var line = Make<Text>("Line", root);
        line.text = "Run";
        line.gameObject.AddComponent<Typer>().UIText = line;
        var newLine = Make<Text>("NewLine", root);
        newLine.text = "Go";
        var sound = newLine.gameObject.AddComponent<AudioSource>();
        sound.Play();
        var typerNew = newLine.gameObject.AddComponent<TyperNew>();
        typerNew.UIText = newLine;
        var ending = Make("Ending", root);
        var next = Make("Next", root, false);
        Make<EndComm>("EndComm", ending).ActiveObjects = new[] { next };
        root.SetActive(true);
        // At 0.1 s the Typer line reads Ru, one character short of Run, while the TyperNew line
        // still reads Go. By 0.15 s Run is complete and the sound is expected to have stopped.
        Run(0.1f, 0.05f);
        Assert.Equal("Ru", line.text);
        Assert.Equal("Go", newLine.text);
        Assert.True(sound.isPlaying);
        Run(0.05f, 0.05f);
        Assert.Equal("Run", line.text);
        Assert.False(sound.isPlaying);
        // Calling type_ restarts the TyperNew line from its first character, G.
        typerNew.type_();
        Assert.Equal("G", newLine.text);
        // EndComm is expected to activate its ActiveObjects and leave its parent, Ending,
        // inactive.
        Assert.True(next.activeSelf && !ending.activeSelf);

        // The skip button must stay hidden at 5.5 s and appear by 6.5 s.
        Run(5.5f);
        Assert.False(talk.SkipBtn.activeSelf);
        Run(1f);
        Assert.True(talk.SkipBtn.activeSelf);
        talk.LoadLEvel();
        Run(0.1f);
        Assert.Equal("Prison", ActiveScene);
    }

    /// <summary>
    /// Each call makes a fresh level end screen and gives it 0.1 s to read the prefs.
    /// </summary>
    static LevelEndScene LevelEnd()
    {
        var end = new LevelEndScene();
        end.Root.SetActive(true);
        Run(0.1f);
        return end;
    }

    [Fact]
    public void AWinAddsCashUnlocksTheNextLevelAndAsksForARating()
    {
        // Worked case: 500 cash plus 100 shows 600. Because Level 3 equals unlocking_no_pref 3,
        // the unlock count rises to 4. With rate unset, the rating dialog shows in place of the
        // normal dialogue.
        PlayerPrefs.SetString("LevelEnd", "complete");
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("unlocking_no_pref", 3);
        PlayerPrefs.SetFloat("total_cash", 500);
        var screen = LevelEnd().Screen;
        Assert.True(screen.RateDialog.activeSelf && !screen.dialogue.activeSelf);
        Assert.True(screen.CompleteText.activeSelf && screen.NextButton.activeSelf && !screen.overText.activeSelf);
        Assert.Equal("600", screen.Currency_text.text);
        Assert.Equal(4, PlayerPrefs.GetInt("unlocking_no_pref"));
        // Yes stores rate as 1 and swaps the rating dialog for the normal dialogue.
        screen.RateDialogYesButton_YesButton_OnClickListener();
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
        Assert.True(!screen.RateDialog.activeSelf && screen.dialogue.activeSelf);
    }

    [Fact]
    public void GameOverShowsTheOverAndTimesUpTextsAndTheButtonsLoadTheirScenes()
    {
        PlayerPrefs.SetString("LevelEnd", "GameOver");
        PlayerPrefs.SetInt("timeUp", 1);
        // Each pair holds a button handler and the scene it must load. The loop builds a new
        // screen per pair because every press leaves for another scene.
        foreach (var (press, scene) in new (Action<LevelCompleteScript>, string)[]
        {
            (s => s.homeButton_OnClickListener(), "Home"),
            (s => s.RefreshButton_OnClickListener(), "GamePlay"),
            (s => s.NextButton_OnClickListener(), "GunSelection"),
        })
        {
            var screen = LevelEnd().Screen;
            Assert.True(screen.overText.activeSelf && screen.TimesUptext.activeSelf);
            Assert.False(screen.CompleteText.activeSelf || screen.NextButton.activeSelf);
            // total_cash is never set in this test, so the shown 0 means a game over adds no cash.
            Assert.Equal("0", screen.Currency_text.text);
            press(screen);
            Assert.True(screen.loading.activeSelf);
            Run(0.1f);
            Assert.Equal(scene, ActiveScene);
        }
    }

    [Fact]
    public void CashStopsAt4000AndOnlyTheHighestLevelUnlocksUpTo10()
    {
        // With rate already 1, the rating dialog is expected to stay hidden.
        PlayerPrefs.SetInt("rate", 1);
        // Cases: cash of 4000 stays 4000 and Level 2 below unlocked 3 leaves 3. Level 9 of 9
        // unlocks 10, and Level 10 of 10 stays at 10. Each win from 0 cash shows 100.
        foreach (var (cash, level, unlocked, cashAfter, unlockedAfter) in new[] { (4000f, 2, 3, "4000", 3), (0f, 9, 9, "100", 10), (0f, 10, 10, "100", 10) })
        {
            PlayerPrefs.SetFloat("total_cash", cash);
            PlayerPrefs.SetInt("Level", level);
            PlayerPrefs.SetInt("unlocking_no_pref", unlocked);
            var screen = LevelEnd().Screen;
            Assert.True(!screen.RateDialog.activeSelf && screen.dialogue.activeSelf);
            Assert.Equal(cashAfter, screen.Currency_text.text);
            Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("unlocking_no_pref"));
        }
    }

    [Fact]
    public void AdsManagerMakesItsStartUpCallsAndHearsRewardsUntilDisabled()
    {
        var log = new List<string>();
        // The ads code is checked only through its log messages, so every message is collected
        // here.
        Action<string, string, LogType> listen = (message, stack, type) => log.Add(message);
        Application.logMessageReceived += listen;
        // removeAds set to 1 must hide the Remove Ads button.
        PlayerPrefs.SetInt("removeAds", 1);
        var root = Make("Menu");
        var ads = Make<All_Ads_Manager>("Ads", root);
        ads.show_Banner = ads.preload_Admob_Interstitial = ads.show_Pause_Gameover_Add = ads.is_Rewarded_Add = true;
        ads.is_Chartboost_Cache = ads.is_Chartboost_Show = ads.preload_Iron_Interstitial = true;
        ads.admob_ = ads.gameObject.AddComponent<Admob_>();
        ads.Remove_Ads_Button = Make("RemoveAds", root);
        root.SetActive(true);
        Run(0.1f);
        foreach (var call in new[] { "RequestInterstitial", "showAdMob", "PreLoad_AdMobInterstitial", "Game_Over_Pause_Ads_opt2",
            "Iron_Source_Rewarded_Events_SetpUp", "Admob_Rewarded_Request_RewardVideo", "Chartboost_Interstitial_Cache",
            "Chartboost_Interstitial_Show", "IronSource_Interstitial_Load" })
        {
            // Each start-up call name only has to appear inside some log message, not match it
            // exactly.
            Assert.Contains(log, message => message.Contains(call));
        }
        Assert.False(ads.Remove_Ads_Button.activeSelf);
        ads.Play_Rewarded_Videos(true);
        // The expected text is spelled exactly as the code logs it.
        Assert.Contains("receieving infoFalse", log);
        ads.Admob_Show();
        Assert.Contains(log, message => message.Contains("ShowInterstitial"));

        // With the root inactive, the reward callback must no longer log, yet the show call itself
        // still does.
        root.SetActive(false);
        log.Clear();
        ads.Play_Rewarded_Videos(true);
        // The handler is removed before the asserts, so a failing assert cannot leave it on the
        // static log event for later tests.
        Application.logMessageReceived -= listen;
        Assert.Contains(log, message => message.Contains("Show_Rewarded_Ads_All_Option_2"));
        Assert.DoesNotContain("receieving infoFalse", log);
    }

    static UpdateLogInText LogConsole()
    {
        var root = Make("Console");
        var console = Make<UpdateLogInText>("Logger", root);
        console.textBox = Make<Text>("Text", root);
        root.SetActive(true);
        return console;
    }

    [Fact]
    public void TheLogConsoleShowsEachLogLineAndClears()
    {
        var console = LogConsole();
        Debug.Log("first");
        Debug.Log("second");
        // Each logged message is appended followed by a newline.
        Assert.Equal("first\nsecond\n", console.textBox.text);
        console.clearAllLog();
        Assert.Equal("", console.textBox.text);
    }

    [Fact]
    public void TheLogConsoleKeepsTheNewest5000CharactersAndPauses()
    {
        var console = LogConsole();
        // 4999 a's plus a newline, then "bc" plus a newline, make 5003 characters. Keeping the
        // newest 5000 drops three leading a's.
        Debug.Log(new string('a', 4999));
        Debug.Log("bc");
        Assert.Equal(5000, console.textBox.text.Length);
        Assert.EndsWith("a\nbc\n", console.textBox.text);
        var label = Make<Text>("PauseLabel", console.gameObject);
        // The label shows Resume while paused and Pause while running. A message logged while
        // paused must not reach the text box.
        console.PauseLog(label);
        Assert.Equal("Resume", label.text);
        Debug.Log("lost");
        Assert.DoesNotContain("lost", console.textBox.text);
        console.PauseLog(label);
        Assert.Equal("Pause", label.text);
        Debug.Log("kept");
        Assert.EndsWith("kept\n", console.textBox.text);
    }

    [Fact]
    public void AnimationHelpersPlayTheirClipsAndSetTheirValues()
    {
        var root = Make("Animations");
        var buttons = Make<AnimController>("Buttons", root);
        var body = Make<Animation>("Body", root);
        buttons.body = body.gameObject;
        var dying = Make<Animator>("Dying", root);
        dying.gameObject.AddComponent<Animationpart2>();
        var walking = Make<Animator>("Walking", root);
        walking.gameObject.AddComponent<AnimatorMovrment>();
        var second = Make<Animator>("Second", root);
        var sound = second.gameObject.AddComponent<AudioSource>();
        second.gameObject.AddComponent<scri2>();
        // timeScale is 0 before activation and must read 1 right after SetActive, with no Run. The
        // same holds for the Speed float, so both are set while the objects activate.
        Time.timeScale = 0;
        root.SetActive(true);
        Assert.Equal(1, walking.GetFloat("Speed"));
        Assert.Equal(1, Time.timeScale);
        Run(0.1f);
        // IdleAnim and WalkAnim must start the idle and walk clips on the body's Animation.
        buttons.IdleAnim();
        Assert.True(body.IsPlaying("idle"));
        buttons.WalkAnim();
        Assert.True(body.IsPlaying("walk"));
        // After the 0.1 s run, the dying Animator's die flag, the second Animator's ç flag and the
        // sound must all be set.
        Assert.True(dying.GetBool("die"));
        Assert.True(second.GetBool("ç"));
        Assert.True(sound.isPlaying);
    }
}
