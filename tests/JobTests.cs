/*
 * Plays the game through Program.Run command lines, the path typed input takes, and checks flags,
 * prefs, timeScale and the scene index in the engine's static state. xUnit makes a new instance
 * for each test, so the constructor's Program.Start gives every test an empty engine with the menu
 * loaded. Prefs a test needs are set after that, since Start clears them. The state is static and
 * shared, so parallel runs are turned off for the assembly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests() { Program.Start(); }

    static void Play(params string[] lines) { foreach (var line in lines) Program.Run(line); }
    /// <summary>
    /// Searches all objects, inactive ones too, and throws if none has the name.
    /// </summary>
    static GameObject Obj(string name) { return Engine.objects.First(o => o.name == name); }
    static bool Active(string name) { return Obj(name).activeInHierarchy; }
    static string TimeText() { return Obj("Time").GetComponent<Text>().text; }
    /// <summary>
    /// Reads the local angle wrapped into [0, 360).
    /// </summary>
    static float AngleX(string name) { return Obj(name).transform.localEulerAngles.x; }
    /// <summary>
    /// Reads the stored yaw unwrapped, so -45 stays -45.
    /// </summary>
    static float AngleY(string name) { return Obj(name).transform.rotation.eulerAngles.y; }
    static string[] Sprites(params string[] names) { return names.Select(n => Obj(n).GetComponent<Image>().sprite.name).ToArray(); }

    [Fact]
    public void LevelSelectLocksAllButTheFirstLevelAtFirst()
    {
        // Level2's active Lock child keeps the click from pressing it. Prefs start empty, so the 1
        // read back was written by the level select.
        Play("click Play", "click Level2");
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLevels"));
        Assert.True(Obj("Lock2").activeSelf);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void OpenLevelsOfTenOrMoreKeepsTheLastLock()
    {
        // Twelve open levels are expected to come back as 9, with Lock9 hidden and Lock10 still
        // shown.
        PlayerPrefs.SetInt("OpenLevels", 12);
        Play("click Play");
        Assert.Equal(9, PlayerPrefs.GetInt("OpenLevels"));
        Assert.False(Obj("Lock9").activeSelf);
        Assert.True(Obj("Lock10").activeSelf);
    }

    [Fact]
    public void PanelButtonsSwitchPanels()
    {
        Play("click Play", "click RightMovebtn");
        Assert.False(Active("Panel1"));
        Assert.True(Active("Panel2"));
        Assert.False(Obj("RightMovebtn").GetComponent<Button>().enabled);
        Play("click LeftMoveBtn");
        Assert.True(Active("Panel1"));
        Assert.False(Active("Panel2"));
        Assert.True(Obj("RightMovebtn").GetComponent<Button>().enabled);
        Assert.False(Obj("LeftMoveBtn").GetComponent<Button>().enabled);
    }

    [Fact]
    public void LevelButtonStartsItsRoute()
    {
        PlayerPrefs.SetInt("OpenLevels", 3);
        Play("click Play");
        // Calling onClick directly runs no frame, so the sound and Loading are checked before the
        // next Frame builds the queued scene 2. Level 3's 150 s shows as 02 : 29 after that one
        // frame.
        Obj("Level3").GetComponent<Button>().onClick();
        Assert.True(Obj("ClickSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Active("Loading"));
        Engine.Frame(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(new Vector3(492, 102, 673), Obj("Truck").transform.position);
        Assert.Equal(90, AngleY("Truck"));
        Assert.True(Active("Path3"));
        Assert.Equal("02 : 29", TimeText());
        Assert.False(Active("Info"));
    }

    [Fact]
    public void FirstRouteShowsInfoUntilOk()
    {
        // The clock holds while the info screen is up: thirty frames later it still reads 01 : 30,
        // and it moves only after InfoOk.
        Play("click Play", "click Level1", "wait 3");
        Assert.True(Active("Info"));
        Assert.Equal("01 : 30", TimeText());
        Play("click InfoOk", "wait 0.5");
        Assert.False(Active("Info"));
        Assert.Equal("01 : 29", TimeText());
    }

    [Fact]
    public void CountdownEndsInDefeat()
    {
        Play("click Play", "click Level1", "click InfoOk", "wait 84");
        Assert.Equal("00 : 05", TimeText());
        Play("wait 6");
        Assert.True(Active("Defeat"));
        Assert.Equal(0, Time.timeScale);
        // Restart starts level 1 again at 01 : 30. MainMenu lies under the Defeat dialog, so a
        // second defeat is needed before it can be clicked.
        Play("click Restart");
        Assert.False(Active("Defeat"));
        Assert.Equal("01 : 30", TimeText());
        Play("click InfoOk", "wait 91", "click MainMenu");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PauseStopsTheCountdown()
    {
        // The countdown stays at 01 : 29 through the five paused seconds and goes on after Resume.
        Play("click Play", "click Level1", "click InfoOk", "click PauseBtn", "wait 5");
        Assert.True(Active("PauseDialog"));
        Assert.Equal("01 : 29", TimeText());
        Play("click Resume", "wait 2");
        Assert.False(Active("PauseDialog"));
        Assert.Equal("01 : 27", TimeText());
        Play("click PauseBtn", "click Exit");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SettingsStoreControlsAndSound()
    {
        PlayerPrefs.SetInt("isOnTilt", 1);
        Play("click Play", "click Level1", "click SettingsBtn", "click TouchBtn");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("isOnTilt"), PlayerPrefs.GetInt("isOnSteering")));
        Play("click TiltBtn");
        // The settings hold timeScale at 0 until Close sets it back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Obj("ButtonSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("isOnTilt"), PlayerPrefs.GetInt("isOnSteering")));
        Assert.Equal(new[] { "Cross", "Check", "Cross" }, Sprites("TouchBtn", "TiltBtn", "SteeringBtn"));
        Play("click TouchBtn");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("isOnTilt"), PlayerPrefs.GetInt("isOnSteering")));
        Assert.Equal(new[] { "Check", "Cross", "Cross" }, Sprites("TouchBtn", "TiltBtn", "SteeringBtn"));
        Play("click SteeringBtn", "click TiltBtn", "click SteeringBtn");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("isOnTilt"), PlayerPrefs.GetInt("isOnSteering")));
        Assert.Equal(new[] { "Cross", "Cross", "Check" }, Sprites("TouchBtn", "TiltBtn", "SteeringBtn"));
        Play("click SoundBtn");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("Cross", Sprites("SoundBtn")[0]);
        Play("click SoundBtn", "click Close");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("Check", Sprites("SoundBtn")[0]);
        Assert.False(Active("SettingCanvas"));
        Assert.Equal(1, Time.timeScale);
        Play("click SettingsBtn", "click Home");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SlidersTurnTheArmOverASecond()
    {
        // The slide line's own frame and four waited frames make 0.5 s, half of iTween's linear
        // one-second turn from 0 to 40, so about 20.
        Play("click Play", "click Level1", "click InfoOk", "slide JointSlider 40", "wait 0.4");
        Assert.Equal(20, AngleX("Joints"), 1);
        // The JawSlider line's frame turns the jaws a tenth of the way to 30, which is 3; they are
        // expected to stay at 3 through the paused second.
        Play("wait 1", "slide JawSlider 30", "click PauseBtn", "wait 1");
        Assert.Equal(40, AngleX("Joints"), 1);
        Assert.Equal(3, AngleX("Jaws"), 1);
        Play("click Resume", "wait 1");
        Assert.Equal(30, AngleX("Jaws"), 1);
    }

    [Fact]
    public void CameraButtonCyclesPivots()
    {
        Play("click Play", "click Level1", "click CameraBtn");
        Assert.Equal(new[] { false, true, false }, new[] { Active("Pivot1"), Active("Pivot2"), Active("Pivot3") });
        Play("click CameraBtn", "click CameraBtn");
        Assert.Equal(new[] { true, false, false }, new[] { Active("Pivot1"), Active("Pivot2"), Active("Pivot3") });
    }

    [Fact]
    public void BinCollectsGarbageIntoSlots()
    {
        // Touching the Hint fills no slot: the first garbage goes to Slot1 and the second to
        // Slot2, each losing its Rigidbody, and Loaded replaces Empty.
        Play("click Play", "click Level1", "touch Bin Hint", "touch Bin Garbage1", "touch Bin Garbage2");
        Assert.Equal(Obj("Slot1").transform.position, Obj("Garbage1").transform.position);
        Assert.Equal(Obj("Slot2").transform.position, Obj("Garbage2").transform.position);
        Assert.Null(Obj("Garbage1").GetComponent<Rigidbody>());
        Assert.True(Active("Loaded"));
        Assert.False(Active("Empty"));
        Assert.False(Active("CameraHint"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CameraHintPausesOnlyOnce()
    {
        // The hint pauses only the first time; after CameraOk a second touch leaves it hidden and
        // time running.
        Play("click Play", "click Level1", "touch Bin Hint");
        Assert.True(Active("CameraHint"));
        Assert.Equal(0, Time.timeScale);
        Play("click CameraOk", "touch Bin Hint");
        Assert.False(Active("CameraHint"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DumpingAfterCollectingUnlocksTheNextLevel()
    {
        // Dumping with an empty bin does nothing. After one piece is collected it swaps Truck for
        // AnimTruck, whose unloading ends within five seconds in LevelComplete, OpenLevels 2 and a
        // stopped game.
        Play("click Play", "click Level1", "touch Bin Dump", "wait 1");
        Assert.False(Active("AnimTruck"));
        Assert.False(Active("DumpFull"));
        Play("touch Bin Garbage1", "touch Bin Dump");
        Assert.True(Active("AnimTruck"));
        Assert.False(Active("Truck"));
        Assert.True(Active("DumpFull"));
        Assert.Equal(20, AngleX("AnimTruck"));
        Play("wait 5");
        Assert.False(Obj("Load1").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Active("LevelComplete"));
        Assert.Equal(2, PlayerPrefs.GetInt("OpenLevels"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothing()
    {
        PlayerPrefs.SetInt("OpenLevels", 3);
        // Replaying level 2 with three levels open runs the unloading but shows no LevelComplete
        // and leaves OpenLevels at 3.
        Play("click Play", "click Level2", "touch Bin Garbage1", "touch Bin Dump", "wait 5");
        Assert.True(Active("AnimTruck"));
        Assert.False(Active("LevelComplete"));
        Assert.Equal(3, PlayerPrefs.GetInt("OpenLevels"));
    }

    [Fact]
    public void NextOpensTheFollowingLevel()
    {
        // Next loads level 2, whose 120 s show as 01 : 59 after the load frame; finishing it
        // raises OpenLevels to 3.
        Play("click Play", "click Level1", "touch Bin Garbage1", "touch Bin Dump", "wait 5", "click Next");
        Assert.Equal(new Vector3(290, 102, 625), Obj("Truck").transform.position);
        Assert.Equal(270, AngleY("Truck"));
        Assert.True(Active("Path2"));
        Assert.Equal("01 : 59", TimeText());
        Play("touch Bin Garbage1", "touch Bin Dump", "wait 5");
        Assert.Equal(3, PlayerPrefs.GetInt("OpenLevels"));
    }

    [Fact]
    public void ArrowsFaceDumpAndStones()
    {
        Play("click Play", "click Level1");
        // From the origin the expected yaws are atan2(dx, dz): 45 toward the Dump at (50, 0, 50),
        // -45 toward the Stones at (-50, 0, 50), and 180 once the Dump moves to (0, 0, -50).
        Assert.Equal(45, AngleY("Arrow"), 3);
        Assert.Equal(-45, AngleY("StoneArrow"), 3);
        Obj("Dump").transform.position = new Vector3(0, 0, -50);
        Play("wait 0.1");
        Assert.Equal(180, AngleY("Arrow"), 3);
    }

    [Fact]
    public void BackAndEscapeOpenThePreviousScene()
    {
        Play("click Play", "click Back");
        Assert.Equal(0, Application.loadedLevel);
        // The key line runs the frame that reads Escape; the wait line's frame then builds the
        // scene that LoadLevel queued.
        Play("click Play", "key Escape", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Play("click Play", "click Level1", "key Escape", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }
}
