/*
 * Drives the menu, splash, music, rate prompt and selection scripts through clicks, taps, touches
 * and Escape presses, and checks which panels, levels, addresses and preferences result. Menu
 * wires a MainMenuButton to its panels and two buttons, one driven by touch and one by a tk2d
 * click, and stores them in fields that AssertButtons later reads, so Menu must run first. Escape
 * queues a key release and then runs one frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    GameObject menu, exit, inApp, rate, touchButton, clickButton;

    /// <summary>
    /// Private fields of MainMenuButton are set by name through Host.Set; touchButton gets no
    /// collider here, yet AssertButtons reads a BoxCollider2D on it, which the touch test checks is
    /// present once ClickedDetactorAds is added.
    /// </summary>
    MainMenuButton Menu()
    {
        menu = Make("menu");
        MainMenuButton buttons = menu.AddComponent<MainMenuButton>();
        touchButton = Make("play", 2, 0);
        touchButton.AddComponent<ClickedDetactorAds>();
        clickButton = Button("more", -2, 0, menu, "MoreGames");
        clickButton.AddComponent<UnityEngine.UI.Button>();
        clickButton.AddComponent<BoxCollider2D>();
        Host.Set(buttons, "ExistPanel", exit = Make("exit"));
        Host.Set(buttons, "InAppBuy", inApp = Make("inApp"));
        Host.Set(buttons, "RateUs", rate = Make("rate"));
        Host.Set(buttons, "Buttons", new[] { touchButton, clickButton });
        Active(touchButton);
        Active(clickButton);
        Active(menu);
        return buttons;
    }

    void AssertButtons(bool on)
    {
        Assert.Equal(on, touchButton.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(on, touchButton.GetComponent<ClickedDetactorAds>().enabled);
        Assert.Equal(on, clickButton.GetComponent<BoxCollider>().enabled);
        Assert.Equal(on, clickButton.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(on, clickButton.GetComponent<UnityEngine.UI.Button>().enabled);
        Assert.Equal(on, clickButton.GetComponent<tk2dButton>().enabled);
    }

    static void Escape()
    {
        Input.keysUp.Add(KeyCode.Escape);
        Host.Frame();
    }

    [Fact]
    public void SplashSwitchesSoundsOnAndLoadsLevelOneAfterItsTime()
    {
        Active(Make("splash")).AddComponent<SceneSwitch>().time = 2;
        Host.Run(1.9f);
        // The sounds preference is already 1 at 1.9 s, before the level-one load that comes at the
        // 2 s mark.
        Assert.Equal(1, PlayerPrefs.GetInt("sounds"));
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MusicOutlivesALevelLoadWhileTheOtherObjectsEnd()
    {
        Active(Make("music")).AddComponent<BgSoundScript>();
        Host.Frame();
        Application.LoadLevel(2);
        Host.Frame();
        // Sndclick was made by the constructor's scene and, with no Level call here, nothing
        // remakes it, so only the music object should carry over to level 2.
        Assert.NotNull(GameObject.Find("music"));
        Assert.Null(GameObject.Find("Sndclick"));
    }

    [Fact]
    public void EscapeOpensRateUsThenTheExitPanelAndTheNextEscapeCloses()
    {
        Level(1);
        Menu();
        Escape();
        Assert.True(rate.activeSelf);
        Assert.False(exit.activeSelf);
        AssertButtons(false);
        Escape();
        Assert.False(rate.activeSelf);
        AssertButtons(true);

        // With RateUs set, Escape skips the rate panel and opens the exit panel instead.
        PlayerPrefs.SetInt("RateUs", 1);
        Escape();
        Assert.True(exit.activeSelf);
        Assert.False(rate.activeSelf);
        Assert.False(inApp.activeSelf);
        AssertButtons(false);
        Tap(menu, "ExitApplication");
        Assert.True(Application.quitAsked);
        Escape();
        Assert.False(exit.activeSelf);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndPlayLoadsLevelTwoAfterASecond()
    {
        Menu();
        Tap(menu, "GoingToStore");
        Assert.Equal(AdsIds.appId, Application.openedURL);
        // Visiting the store also sets the RateUs preference to 1, the flag that changes the
        // Escape path in the test above.
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Tap(menu, "PrivacyPolicy");
        Assert.Equal("https://docs.example/privacy-policy", Application.openedURL);
        Click(clickButton);
        Assert.StartsWith("https://play.google.com/store/apps/developer", Application.openedURL);

        // Unlike the selection scene's playgame, which loads level 2 at once, the menu disables
        // its buttons and waits about a second.
        Tap(menu, "playgame");
        AssertButtons(false);
        Host.Run(0.9f);
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ClickAndAppreciationSoundsPlayAClipFromResources()
    {
        MainMenuButton.ClickSounds();
        MainMenuButton.apriciationSounds();
        // Both static methods play on the Sndclick and AppSnd sources that SceneTest makes; the
        // appreciation clip's name is a number from 1 to 32.
        Assert.StartsWith("click_", click.clip.name);
        Assert.Equal(1, click.plays);
        Assert.InRange(int.Parse(appreciation.clip.name), 1, 32);
        Assert.Equal(1, appreciation.plays);
    }

    [Fact]
    public void RateUsShowsOnTheThirdStartThenEverySecondUntilTheStoreIsVisited()
    {
        // counter is static and carries across the Level(1) loads; starting it at 1 gives prompts
        // on runs 2 and 4 (the third and fifth start), and the store visit on run 4 suppresses run
        // 6, which the every-second pattern would otherwise show.
        RateUs.counter = 1;
        bool[] shown = new bool[7];
        for (int i = 0; i < shown.Length; i++)
        {
            GameObject prompt = Make("prompt");
            GameObject rateUs = Make("rateUs");
            rateUs.AddComponent<RateUs>().oth = prompt;
            Active(rateUs);
            Host.Frame();
            shown[i] = prompt.activeSelf;
            if (i == 4)
            {
                Tap(rateUs, "GoingToStore");
                Assert.Equal(AdsIds.appId, Application.openedURL);
            }
            Level(1);
        }
        Assert.Equal(new[] { false, false, true, false, true, false, false }, shown);
    }

    [Fact]
    public void ATouchThatBeginsOnTheButtonSendsItsMessage()
    {
        GameObject selection = Active(Make("selection"));
        selection.AddComponent<trickTreatSelction>();
        GameObject play = Make("play", 2, 0);
        ClickedDetactorAds detector = play.AddComponent<ClickedDetactorAds>();
        detector.TragetObject = selection;
        detector.SendMessageToTraget = "playgame";
        Active(play);
        Assert.NotNull(play.GetComponent<BoxCollider2D>());
        // A touch that begins off the button, or a stationary one on it, sends nothing; only the
        // Began phase over the collider loads level 2.
        Touch(-2, 0, TouchPhase.Began);
        Touch(2, 0, TouchPhase.Stationary);
        Assert.Equal(0, Application.loadedLevel);
        Touch(2, 0, TouchPhase.Began);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory]
    [InlineData("_selectTrikTr8", 5, 5)]
    [InlineData("playgame", 0, 2)]
    [InlineData("gotohome", 1, 1)]
    public void SelectionMessagesLoadTheirLevel(string message, int value, int level)
    {
        GameObject selection = Active(Make("selection"));
        selection.AddComponent<trickTreatSelction>();
        // Each row sends its message with its value to trickTreatSelction and expects the level
        // that the row names.
        Tap(selection, message, value);
        Assert.Equal(level, Application.loadedLevel);
    }
}
