/*
 * Drives the game screen held in gui by named taps and by running time, then checks its text
 * meshes, which objects are shown, the saved PlayerPrefs keys and the ads' static state. Each test
 * first sets the saved keys, the player's position or object states that its asserted numbers
 * follow from.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>One test for each job of the screen (../shared/JOBS.md).</summary>
public class JobTests : ScreenTest
{
    [Fact]
    public void StartShowsTheSavedTotalAndClearsTheRunsCoins()
    {
        // The counter shows AllSumScore, 250, after the first frame's Start. coins is set to 7 so
        // that the asserts can see Start zero both the saved key and the shown text.
        PlayerPrefs.SetInt("AllSumScore", 250);
        PlayerPrefs.SetInt("coins", 7);
        Run(1f / 60);
        Assert.Equal("250", gui.highScoreCounter.text);
        Assert.Equal("0", gui.coinText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void CoinPickupsCountAndRaiseTheCoinRecord()
    {
        // One frame runs first so that Start, which zeroes the run's coins, has already run and
        // can't undo the taps.
        Run(1f / 60);
        Tap("OnCoinCollected");
        Tap("OnDoubleCoinCollected");
        // One single and one double pickup give 1 + 2 = 3. HighScore rises from 0 to 3 because the
        // count passed it.
        Assert.Equal("3", gui.coinText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("coins"));
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal("3", gui.TopScore.text);
    }

    [Fact]
    public void DistanceIsZLessTwoAndRaisesTheDistanceRecord()
    {
        // Distance is z less 2: 50 − 2 = 48. That value goes to the shown score, the distance key
        // and, since it beats the saved 0, the record.
        PlayerScript.instance.transform.position = new Vector3(0, 0, 50);
        Run(2f / 60);
        Assert.Equal("48", gui.scoreText.text);
        Assert.Equal(48, PlayerPrefs.GetInt("distance"));
        Assert.Equal(48, PlayerPrefs.GetInt("HighDistance"));
        Assert.Equal("48", gui.TopDistance.text);
    }

    [Fact]
    public void CounterMovesOnlyAfterTheTapToPlay()
    {
        // The counter stays on the saved 100 until the tap to play. Two seconds later it reads 59,
        // close to 100 − 20 × 2.
        PlayerPrefs.SetInt("AllSumScore", 100);
        Run(1);
        Assert.Equal("100", gui.highScoreCounter.text);
        Tap("taptoPlayButton");
        Run(2);
        Assert.Equal("59", gui.highScoreCounter.text);
    }

    [Fact]
    public void ShopOpensSellsAnUpgradeAndCloses()
    {
        // With 5000 coins, the first double-coin level costs 500 and leaves 4500. The price text
        // then moves on to the next level's 1500.
        PlayerPrefs.SetInt("TotalCoins", 5000);
        Tap("ShopButtonClicked");
        Assert.True(gui.ShopHome.activeSelf);
        Tap("buydoublecointime");
        Assert.Equal("4500", gui.ShoptotalCoin.text);
        Assert.Equal("1500", gui.PricecoinShop.text);
        Assert.True(gui.CoinshopBars[0].activeSelf);
        Assert.False(gui.extra[0].activeSelf);
        Tap("shopbackButtonClicked");
        Assert.False(gui.ShopHome.activeSelf);
    }

    [Fact]
    public void TapToPlayHidesTheMenuWakesTheUfoAndLaterShowsThePauseButton()
    {
        Run(1f / 60);
        // With the state already Playing, the tap must do nothing, so the shop button stays shown.
        // Only the Start state lets the run begin.
        Game.gameState = Game.GameState.Playing;
        Tap("taptoPlayButton");
        Assert.True(gui.shopButton.activeSelf);
        Game.gameState = Game.GameState.Start;
        Tap("taptoPlayButton");
        Assert.All(new[] { gui.shopButton, gui.topRunButton, gui.friendsbtn[0], gui.friendsbtn[1], gui.adbutton, gui.tapToStart },
            button => Assert.False(button.activeSelf));
        Assert.True(GameObject.Find("UFO").GetComponent<AICheckingUFO>().enabled);
        // The pause button is still hidden 4 s after the tap and is shown by 4.2 s.
        Run(4);
        Assert.False(gui.pausebtn.activeSelf);
        Run(0.2f);
        Assert.True(gui.pausebtn.activeSelf);
        Assert.False(gui.fruit.activeSelf);

        // These two are set the wrong way round first, so the asserts below prove that OnGameStart
        // itself shows the score and hides the tap prompt.
        gui.scoreText.gameObject.SetActive(false);
        gui.tapToStart.SetActive(true);
        Tap("OnGameStart");
        Assert.True(gui.scoreText.gameObject.activeSelf);
        Assert.False(gui.tapToStart.activeSelf);
    }

    [Fact]
    public void PauseStopsPlayAndResumeCountsThreeTwoOne()
    {
        // Pausing disables the first model's Animator. It stays off through the 3-2-1 countdown
        // and comes back, with the Playing state, only after the third second.
        var animator = PlayerScript.instance.playerFBX[0].GetComponent<Animator>();
        Tap("pauseBtnClicked");
        Assert.Equal(Game.GameState.None, Game.gameState);
        Assert.False(animator.enabled);
        Assert.True(gui.pauseDialogue.activeSelf);
        Tap("resumebtnClicked");
        Assert.False(gui.pauseDialogue.activeSelf);
        Assert.Equal("3", gui.counter.text);
        Run(1);
        Assert.Equal("2", gui.counter.text);
        Run(1);
        Assert.Equal("1", gui.counter.text);
        Assert.False(animator.enabled);
        Run(1);
        Assert.True(animator.enabled);
        Assert.Equal(Game.GameState.Playing, Game.gameState);
    }

    [Fact]
    public void GameOverOffersSaveMeWhoseDiamondRespawnsAfterACountdown()
    {
        gui.pausebtn.SetActive(true);
        Tap("ShowGameOverPopup");
        Assert.False(gui.pausebtn.activeSelf);
        Assert.True(gui.SaveMeDialogue.activeSelf);
        var saveMeCollider = gui.activeSaveMeButton.GetComponent<BoxCollider>();
        // Both ways of showing the save-me dialog start from the same state: dialog hidden and
        // button collider enabled. Within a second, each must show the dialog and disable the
        // collider.
        foreach (var show in new[] { "waitforSave", "ActiveSaveMe" })
        {
            gui.SaveMeDialogue.SetActive(false);
            saveMeCollider.enabled = true;
            Tap(show);
            Run(1);
            Assert.True(gui.SaveMeDialogue.activeSelf);
            Assert.False(saveMeCollider.enabled);
        }

        // The next frame clears the diamond flag, stops play and starts the counter at 3. Three
        // seconds later play resumes.
        SaveMe.instance.diamondBtnPressed = true;
        Run(1f / 60);
        Assert.False(SaveMe.instance.diamondBtnPressed);
        Assert.Equal(Game.GameState.None, Game.gameState);
        Assert.Equal("3", gui.counter.text);
        Run(3);
        Assert.Equal(Game.GameState.Playing, Game.gameState);

        // Requested means an interstitial was asked for while none was loaded. ADTimer keeps the
        // 42 so the cooldown outlives the screen.
        gui.AdTimer = 42;
        gui.ShowGameOverDialogue();
        Assert.True(gui.GameOverScreenPrefab.activeSelf);
        Assert.Equal(AdsTest.Interstitial.Requested, AdsTest.interstitial);
        Assert.Equal(42, PlayerPrefs.GetFloat("ADTimer"));
    }

    [Fact]
    public void TopRunsOpenAndClose()
    {
        Tap("TopRunButtonCLicked");
        Assert.True(gui.topRunWindow.activeSelf);
        Tap("TopRunBackButton");
        Assert.False(gui.topRunWindow.activeSelf);
    }

    [Fact]
    public void AnInterstitialGivesTwoHundredFreeCoins()
    {
        // ShowAd shows the free-coins dialog and starts the 180-second cooldown at once.
        // FreeCoinGetButton then adds 200 coins and closes the dialog.
        Tap("ShowAd");
        Assert.True(gui.getFreeCoinsDia.activeSelf);
        Assert.Equal(180, gui.AdTimer);
        Tap("FreeCoinGetButton");
        Assert.Equal("200", gui.coinText.text);
        Assert.False(gui.getFreeCoinsDia.activeSelf);

        // Tapped again, ShowAd stays subscribed once; the screen's unload unsubscribes it.
        Tap("ShowAd");
        // A field-like event keeps its delegate in a non-public static field of the same name.
        // That field is null once no handler is left, hence the ?? below. The restart loads a
        // level, whose unload sends OnDestroy to the old objects.
        var received = typeof(AdmobAdAgent).GetField("OnReceiveAdInterstitial", BindingFlags.Static | BindingFlags.NonPublic);
        Assert.Single(((Delegate)received.GetValue(null)).GetInvocationList(), handler => handler.Target == gui);
        Tap("RestartButtonClicked");
        Assert.DoesNotContain(((Delegate)received.GetValue(null))?.GetInvocationList() ?? Array.Empty<Delegate>(), handler => handler.Target == gui);
    }

    [Fact]
    public void OnlyAFinishedRewardedVideoGivesFreeCoins()
    {
        Tap("ShowRewardedAd");
        Assert.True(gui.getFreeCoinsDia.activeSelf);
        // Advertisement.Show with options always calls back with Finished, so Skipped and Failed
        // can only be reached by invoking the private handler directly.
        var handleShowResult = typeof(GamePlayGUI).GetMethod("HandleShowResult", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            gui.noInternetnoCoins.SetActive(false);
            handleShowResult.Invoke(gui, new object[] { result });
            Assert.True(gui.noInternetnoCoins.activeSelf);
        }
    }

    [Fact]
    public void CooldownOutlivesAQuitLessTheTimeThatPassed()
    {
        // The cooldown starts at 180, so after 10 s the quit saves about 170 as ADTimer.
        Tap("ShowAd");
        Run(10);
        Engine.Quit();
        Assert.InRange(PlayerPrefs.GetFloat("ADTimer"), 169.5f, 170.5f);
        PlayerPrefs.SetFloat("TimeOnQuit", 0);
        // OnApplicationPause saves the time of day in seconds. Moving it back 60 s makes the new
        // screen start at 170 − 60 = 110.
        Tap("OnApplicationPause");
        Assert.InRange(PlayerPrefs.GetFloat("TimeOnQuit"), DateTime.Now.TimeOfDay.TotalSeconds - 2, DateTime.Now.TimeOfDay.TotalSeconds);
        PlayerPrefs.SetFloat("TimeOnQuit", PlayerPrefs.GetFloat("TimeOnQuit") - 60);

        // The old screen's objects are dropped so that only the new screen's Start and Update run.
        Engine.objects.Clear();
        var next = Program.BuildScreen();
        Run(1f / 60);
        Assert.InRange(next.AdTimer, 108, 111);

        // A quit yesterday, later in the day than now: the cooldown ran out long ago.
        PlayerPrefs.SetFloat("TimeOnQuit", (float)((DateTime.Now.TimeOfDay.TotalSeconds + 30) % 86400));
        Engine.objects.Clear();
        next = Program.BuildScreen();
        Run(1f / 60);
        // An expired cooldown is 0 and enables the ad button's collider again.
        Assert.Equal(0, next.AdTimer);
        Assert.True(next.ClickAdButton[0].GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void ScreenButtonsLoadTheirLevels()
    {
        object loaded = null;
        Action<object> record = level => loaded = level;
        Engine.LevelLoaded += record;
        try
        {
            foreach (var (button, level) in new (string, object)[] { ("MainMenuButtonClicked", "Main Menu"), ("RestartButtonClicked", 1), ("restartbtn", 1), ("ClickfriendsButton", 0) })
            {
                // loadedLevel is reset each time because a load sets it to the index loaded, or to
                // -1 for a name, and the restart buttons are expected to bring in level 1.
                Application.loadedLevel = 1;
                Tap(button);
                Assert.Equal(level, loaded);
                // No handler here builds a screen, so the scene emptied by the load stays empty.
                Assert.Empty(Engine.objects);
            }
        }
        finally
        {
            // LevelLoaded is static and outlives the test, so the recorder must be removed even
            // when an assert fails.
            Engine.LevelLoaded -= record;
        }
    }

    [Fact]
    public void HoldingDDeletesEverySavedKey()
    {
        PlayerPrefs.SetInt("TotalCoins", 5);
        // Input.held is static. D is held for one frame and let go at once so that no later frame
        // or test sees it.
        Input.held.Add(KeyCode.D);
        Run(1f / 60);
        Input.held.Clear();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
    }
}
