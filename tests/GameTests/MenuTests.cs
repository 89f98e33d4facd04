using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void LogoPlaysTheMovieThenLoadsLevelOne()
    {
        Host.Scene(1, "TITLE", null);
        PlayLogoAndLoad logo = Add<PlayLogoAndLoad>();
        logo.movTexture = new MovieTexture();
        // The movie starts between 0.9 and 1.1 seconds (45 to 55 frames), and level 1 is loaded
        // between 2.9 and 3.1 seconds.
        Seconds(0.9f);
        Assert.False(logo.movTexture.isPlaying);
        Seconds(0.2f);
        Assert.True(logo.movTexture.isPlaying);
        Seconds(1.8f);
        Assert.Equal(0, Application.loadedLevel);
        Seconds(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void AnyKeyOnTheTitleFadesThenLoadsLevelOne()
    {
        Host.Scene(1, "TITLE", null);
        StartGameAnyButton title = Add<StartGameAnyButton>();
        title.pianofade = title.gameObject.AddComponent<Renderer>();
        title.colore2 = Color.black;
        Host.Frame();
        // Any key starts the fade to black, and one Tap later the red of the "_TintColor" tint is
        // 0.81. Level 1 is loaded between 0.4 and 0.5 s after that.
        Tap("x");
        Assert.Equal(0.81f, title.pianofade.material.GetColor("_TintColor").r, 3);
        Seconds(0.4f);
        Assert.Equal(0, Application.loadedLevel);
        Seconds(0.1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ShowStartsCosenzThroughLoadingAfterFiveSeconds()
    {
        Host.Scene(5, "LOADING", null);
        Add<lolo>().gameObject.AddComponent<LOGINSELNOZA>();
        // A single frame sets the volume to 1 and the name to FESTIVALGUEST. The level choice
        // stays empty until about five seconds, and then it is COSENZ and LOADING is loaded.
        Host.Frame();
        Assert.Equal(1f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal("FESTIVALGUEST", PlayerPrefs.GetString("name"));
        Seconds(4.9f);
        Assert.Equal("", PlayerPrefs.GetString("CurrentLevel"));
        Seconds(0.2f);
        Assert.Equal("COSENZ", PlayerPrefs.GetString("CurrentLevel"));
        Assert.Equal("LOADING", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingSceneLoadsTheCurrentLevel()
    {
        Host.Scene(7, "LOADING", () => Add<loading>());
        Host.Scene(3, "CAIROLI", null);
        PlayerPrefs.SetString("CurrentLevel", "CAIROLI");
        Application.LoadLevel("LOADING");
        // The first frame loads LOADING and adds its loader. The second frame loads the scene
        // named in "CurrentLevel", CAIROLI, which was registered as index 3.
        Host.Frames(2);
        Assert.Equal("CAIROLI", Application.loadedLevelName);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void HoldingActionTurnsTheStartMenuToMainAndCreditsGoBack()
    {
        Host.Scene(2, "MENU NEW", null);
        Add<CurrentMenu>().SelectCurrent = 1;
        Hold hold = Add<Hold>();
        hold.position2 = -20f;
        hold.position3 = 0f;
        hold.transform.position = new Vector3(0, 10, 0);
        CameraMenu camera = Add<CameraMenu>();
        camera.transform.position = new Vector3(0, 1, 0);
        Add<Credits>();
        // Holding space for 50 frames sets held and moves the hold object from y 10 to below 0.
        // After release, the menu stays at 1 until between 0.9 and 1.1 seconds, then changes to 2.
        Host.Press("space");
        Seconds(1f);
        Assert.True(hold.held);
        Assert.True(hold.transform.position.y < 0);
        Host.Release("space");
        Seconds(0.9f);
        Assert.Equal(1, CurrentMenu.ed);
        Seconds(0.2f);
        Assert.Equal(2, CurrentMenu.ed);
        // The camera is put back at y 1. One frame moves it to -3.6, and two more seconds take it
        // below -40.
        camera.transform.position = new Vector3(0, 1, 0);
        Host.Frame();
        Assert.Equal(-3.6f, camera.transform.position.y, 3);
        Seconds(2f);
        Assert.True(camera.transform.position.y < -40);
        // Setting ed to 3 puts the menu on credits, and a press of space there reloads MENU NEW.
        CurrentMenu.ed = 3;
        Tap("space");
        Assert.Equal("MENU NEW", Application.loadedLevelName);
    }

    [Fact]
    public void ChosenDifficultyIsTheOneTheLevelPlays()
    {
        Host.Scene(3, "CAIROLI", () => Add<PauseTime>());
        SelectedLevel.Level = "CAIROLI";
        CurrentMenu.ed = 5;
        DifficultyMenu menu = Add<DifficultyMenu>();
        menu.nero = Add<Transform>();
        menu.nero.position = new Vector3(0, 0, 0);
        // The first frame selects 1. Holding space for 0.3 s lifts nero above y 5, and release
        // picks "Lento" and loads the chosen level.
        Host.Frame();
        Assert.Equal(1, DifficultyMenu.CurrentSelection);
        Host.Press("space");
        Seconds(0.3f);
        Assert.True(menu.nero.position.y > 5);
        Host.Release("space");
        Host.Frames(2);
        Assert.Equal("Lento", PlayerPrefs.GetString("Difficulty"));
        Assert.Equal("CAIROLI", Application.loadedLevelName);
        // The PauseTime added by the CAIROLI scene sets 0.8 for "Lento", against 1.2 for "Furioso"
        // in the pause tests.
        Assert.Equal(0.8f, Time.timeScale);
    }

    [Fact]
    public void DifficultySelectionCyclesAndFourLeavesForSceneZero()
    {
        Host.Scene(0, "INTRO", null);
        Host.Scene(1, "CADORNA", null);
        SelectedLevel.Level = "CADORNA";
        CurrentMenu.ed = 5;
        Add<DifficultyMenu>().nero = Add<Transform>();
        Host.Frame();
        Seconds(0.5f);
        // After the first 0.5 s, each further second moves the selection one step through 1 to 4
        // and wraps back to 1.
        foreach (int expected in new[] { 2, 3, 4, 1, 2, 3 })
        {
            Seconds(1f);
            Assert.Equal(expected, DifficultyMenu.CurrentSelection);
        }
        // Choosing 3 stores "Furioso" and loads the selected level, CADORNA at index 1.
        Tap("space");
        Assert.Equal("Furioso", PlayerPrefs.GetString("Difficulty"));
        Assert.Equal(1, Application.loadedLevel);
        CurrentMenu.ed = 5;
        Add<DifficultyMenu>().nero = Add<Transform>();
        // After 3.5 s the selection stands at 4. Choosing 4 loads scene 0 and leaves the stored
        // difficulty as it was.
        Seconds(3.5f);
        Assert.Equal(4, DifficultyMenu.CurrentSelection);
        Tap("space");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal("Furioso", PlayerPrefs.GetString("Difficulty"));
    }

    [Fact]
    public void EscapeQuitsOnlyInSceneZero()
    {
        Host.Scene(0, "INTRO", null);
        Host.Scene(2, "MENU NEW", null);
        Application.LoadLevel(2);
        Host.Frame();
        Add<Quit>().gameObject.AddComponent<AVOIDQUIT>();
        Host.Frame();
        Screen.fullScreen = false;
        // Outside scene 0, Escape does not quit, but full screen is switched back on. After a move
        // to scene 0, the same held key quits.
        Host.Press("escape");
        Host.Frame();
        Assert.False(Host.quit);
        Assert.True(Screen.fullScreen);
        Application.LoadLevel(0);
        Host.Frames(2);
        Assert.True(Host.quit);
    }

    [Fact]
    public void KongregateReplySignsTheUserIn()
    {
        KongregateAPI api = Add<KongregateAPI>("KongregateAPI");
        Host.Frame();
        // Start-up writes the initAPI call naming this object and its callback. The reply string
        // puts the user id, the name and the token in that order, split by "|".
        Assert.Contains(Host.console, line => line.Contains("kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded')"));
        api.gameObject.SendMessage("OnKongregateAPILoaded", "42|mario|tok3n");
        Assert.True(api.isKongregate);
        Assert.Equal(42, api.userId);
        Assert.Equal("mario", KongregateAPI.username);
        Assert.Equal("tok3n", api.gameAuthToken);
    }

    [Fact]
    public void PrefsAreLoggedAndResetOnlyAfterConfirm()
    {
        PlayerPrefs.SetString("name", "RUNNER");
        PlayerPrefs.SetInt("fallen", 3);
        Add<allPrefs>();
        Host.Frame();
        // The stored name is written to the console when the script starts.
        Assert.Contains("RUNNER", Host.console);
        Assert.Equal(new[] { "RESET STATS" }, Drawn());
        // A click at (10, 10) opens the confirm step, and a second click there chooses CANCEL.
        // Only a click at (10, 70), reached after reopening, resets the prefs.
        Host.Click(10, 10);
        Host.Frame();
        Assert.Equal(new[] { "CANCEL", "CONFIRM" }, Drawn());
        Host.Click(10, 10);
        Host.Frame();
        Assert.Equal(new[] { "RESET STATS" }, Drawn());
        Host.Click(10, 10);
        Host.Frame();
        Host.Click(10, 70);
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("fallen"));
        Assert.Equal("", PlayerPrefs.GetString("name"));
    }

    [Fact]
    public void EachNPressSavesTheNextScreenshot()
    {
        File.Delete("Screenshot-1.png");
        File.Delete("Screenshot-2.png");
        Add<MouseScreenshot>();
        // Each Tap of N saves the next numbered file, so the first press makes only
        // Screenshot-1.png.
        Tap("n");
        Assert.True(File.Exists("Screenshot-1.png"));
        Assert.False(File.Exists("Screenshot-2.png"));
        Tap("n");
        Assert.True(File.Exists("Screenshot-2.png"));
    }

    [Fact]
    public void TypedKeyIsStoredAsTheButton()
    {
        SetControls controls = Add<SetControls>();
        // X is already pressed and typed before the coroutine starts, and is released later. Left
        // shift gives no typed character. Neither one is stored; only the typed k is stored at
        // slot 6.
        Host.Press("x");
        Host.Type("x");
        controls.StartCoroutine(controls.SetButtonByInput(6));
        // The private array is read once by reflection. It is the same array the script writes to,
        // so later stores show in it.
        string[] buttons = (string[])typeof(SetControls).GetField("buttonNames", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controls);
        Host.Frames(3);
        Host.Release("x");
        Host.Frame();
        Host.Press("left shift");
        Host.Frames(2);
        Assert.Null(buttons[6]);
        Host.Type("k");
        Host.Frames(2);
        Assert.Equal("k", buttons[6]);
    }
}
