/*
 * Checks the time travel menu opened from the watch: typed names that travel, the list of visited
 * people with its scroll buttons, and the gun dropped over the window, which can start a win or
 * lose cutscene. Travel clicks the watch at (-3, -3), types the name and presses Return. Label
 * reads a numbered button's text.
 */
using UnityEngine;
using Xunit;

public class TimeTravelTests : GameTest
{
    static TimeTravelMenu Menu => Player.Instance.timeTravelMenu;

    static string Label(int button)
    {
        // A missing button gives null, so a null Label(2) means that only one name is listed.
        return Find<TimeTravelButton>("NPC button " + button)?.nameTextMesh.text;
    }

    [Fact]
    public void ClickOnTheWatchOpensTheMenuListingCarlWeston()
    {
        Assert.Contains("sound: Grab Watch", Run("click -3 -3", "wait 0.5"));

        Assert.True(Menu.IsOpen());
        Assert.Equal("Carl Weston", Label(1));
        Assert.Null(Label(2));
    }

    [Fact]
    public void DraggedOrMinimisedWatchDoesNotOpenTheMenu()
    {
        Run("drag -3 -3 -2 -2");
        Assert.False(Menu.IsOpen());

        Run("drag -2 -2 -2 4", "click -2 4");
        Assert.False(Menu.IsOpen());
    }

    [Fact]
    public void TypedNameTravelsThereAndJoinsTheList()
    {
        // The lower-case "henry" still finds Henry Ashton.
        Travel("henry");

        Assert.Equal(NPCID.HenryAshton, SceneManager.Instance.GetCurrentNpcId());
        Assert.NotNull(Find<NPC>("Henry Ashton"));
        Assert.Null(Find<NPC>("Carl Weston"));
        Assert.False(Menu.IsOpen());
        // Travelling clears the typed name and lists Henry after Carl.
        Assert.Equal("", Menu.inputField.text);
        Assert.Equal("Henry Ashton", Label(2));
    }

    [Fact]
    public void UnknownNameFailsAndChangesNothing()
    {
        // An unknown name triggers the fail animation and sound, keeps the menu open and moves
        // nowhere.
        string output = Travel("Nobody");

        Assert.Contains("animator Time travel menu: InputFail", output);
        Assert.Contains("sound: Input Fail", output);
        Assert.True(Menu.IsOpen());
        Assert.Equal(NPCID.None, SceneManager.Instance.GetCurrentNpcId());
        Assert.Null(Label(2));
    }

    [Fact]
    public void NpcButtonTravelsAndScrollButtonsCycleTheList()
    {
        Travel("Henry");
        Travel("Gretta");
        Travel("Harold");
        Run("click -3 -3", "wait 0.5");
        Assert.Equal(new[] { "Carl Weston", "Henry Ashton", "Gretta Hoffbrau" }, new[] { Label(1), Label(2), Label(3) });

        // Three buttons show four names. One click up starts the view at Henry, and two clicks
        // down wrap back from Henry past Carl to Harold.
        Run("click 3 0.5");
        Assert.Equal(new[] { "Henry Ashton", "Gretta Hoffbrau", "Harold Walpole" }, new[] { Label(1), Label(2), Label(3) });
        Run("click 3 -0.5", "click 3 -0.5");
        Assert.Equal(new[] { "Harold Walpole", "Carl Weston", "Henry Ashton" }, new[] { Label(1), Label(2), Label(3) });

        // The middle button now shows Carl Weston.
        Run("click 0 0");
        Assert.Equal(NPCID.CarlWeston, SceneManager.Instance.GetCurrentNpcId());
        Assert.False(Menu.IsOpen());
    }

    /// <summary>
    /// The gun goes from (6, 0.5) to y = 4, over the window, or to y = -1, below it. In these cases
    /// only Carl or Gretta, shown and dropped over the window, starts a cutscene.
    /// </summary>
    [Theory]
    [InlineData("Carl Weston", 4, "Win cutscene")]
    [InlineData("Gretta", 4, "Lose cutscene")]
    [InlineData("Harold", 4, null)]
    [InlineData(null, 4, null)]
    [InlineData("Carl", -1, null)]
    public void GunReleasedOverTheWindowAccusesTheShownSuspect(string suspect, float y, string cutscene)
    {
        if (suspect != null) Travel(suspect);
        string output = Run($"drag 6 0.5 3 {y}");

        if (cutscene == null) Assert.DoesNotContain("PlayCutscene", output);
        else Assert.Contains($"animator {cutscene}: PlayCutscene", output);
    }

    [Fact]
    public void CutsceneSilencesTheSceneEndsInputAndRunsItsEvents()
    {
        Run("click -0.75 -3.5");
        Travel("Carl");
        Run("drag 6 0.5 3 4", "wait 0.1");

        // The cutscene stops the playing tape and moves the camera to (40, 0). After that, clicks
        // and Escape make no sound and do not pause.
        Assert.False(Find<AudioSource>("Cassette").isPlaying);
        Assert.Equal(new Vector2(40, 0), (Vector2)Camera.main.transform.position);
        Assert.DoesNotContain("sound", Run("click -6 -3", "key Escape", "wait 0.1"));
        Assert.False(GameManager.Instance.GamePaused());

        // The cutscene's sounds print after a wait, in call order, and LoadScene leaves no main
        // camera.
        Find<Cutscene>("Win cutscene").PlaySound("Gunshot");
        Find<AnimationFunctions>("Win cutscene").PlaySound("Parry");
        Assert.Contains("sound: Gunshot\nsound: Parry", Run("wait 0.1"));
        Find<Cutscene>("Win cutscene").LoadScene(1);
        Assert.Contains("load scene 1", Run("wait 0.1"));
        Assert.Null(Camera.main);
    }
}
