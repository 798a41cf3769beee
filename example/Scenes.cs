/*
 * Builds the objects of the menu, level select and gameplay scenes and wires their scripts' fields
 * and callbacks. Register files the builders under indexes 0 to 2 in Engine.scenes. Engine runs
 * one when a queued LoadLevel is taken up at the start of a frame, after dropping the objects not
 * kept. Commands and tests find objects by these names. An object made inactive, or placed under
 * an inactive parent, stays out of Find and frame updates until it is activated.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes' objects and wires the scripts' fields as the editor would have.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = LevelSelect;
        Engine.scenes[2] = Gameplay;
    }

    /// <summary>
    /// The new GameObject adds itself to Engine.objects; an active child of an inactive parent is
    /// still hidden, because activeInHierarchy checks the parents.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    static GameObject MakeButton(string name, Action onClick, GameObject parent = null)
    {
        var o = Make(name, parent);
        o.AddComponent<Button>().onClick = onClick;
        return o;
    }

    static GameObject MakeSlider(string name, Action onValueChanged)
    {
        var o = Make(name);
        o.AddComponent<Slider>().onValueChanged = onValueChanged;
        return o;
    }

    /// <summary>
    /// The Collider makes this object the one met in Engine.Touch: for "touch Bin Garbage1" the
    /// Bin's scripts get OnTriggerEnter with Garbage1's collider, while the reverse call does
    /// nothing, since the Bin has no collider.
    /// </summary>
    static GameObject MakeTagged(string name, string tag, float x, float z)
    {
        var o = Make(name);
        o.tag = tag;
        o.transform.position = new Vector3(x, 0, z);
        o.AddComponent<Collider>();
        return o;
    }

    static void Menu()
    {
        MakeButton("Play", () => Application.LoadLevel(1));
    }

    static void LevelSelect()
    {
        var levels = Make("LevelManager").AddComponent<LevelController>();
        levels.levels = new LevelManager[10];
        levels.Locks = new GameObject[9];
        // Levels 1 to 5 go under Panel1 and levels 6 to 10 under the hidden Panel2: (i - 1) / 5
        // gives 0 for i = 5 and 1 for i = 6.
        var panels = new[] { Make("Panel1"), Make("Panel2", null, false) };
        for (int i = 1; i <= 10; i++)
        {
            var level = (LevelManager)Activator.CreateInstance(typeof(LevelManager), true);
            // Level i gets route value i - 1 and 90 + 30(i - 1) seconds: 90 for level 1, 150 for
            // level 3.
            level.path = (HorsePaths)(i - 1);
            level.TimeInSeconds = 90 + 30 * (i - 1);
            levels.levels[i - 1] = level;
            // A copy is taken each pass, because otherwise every lambda would capture the one loop
            // variable and see 11.
            int number = i;
            var button = MakeButton("Level" + i, () => levels.GamePlay(number), panels[(i - 1) / 5]);
            // Level 1 has no lock. Lock i sits at index i - 2 (Lock2 at 0, Lock10 at 8) and, as
            // the button's child, blocks the click command while it is active.
            if (i > 1) levels.Locks[i - 2] = Make("Lock" + i, button);
        }
        levels.Loading = Make("Loading", null, false);
        levels.OnButtonClick = Make("ClickSound");
        levels.OnButtonClick.AddComponent<AudioSource>();
        var move = Make("Panels").AddComponent<Movepanel>();
        move.Panel1 = panels[0];
        move.Panel2 = panels[1];
        MakeButton("RightMovebtn", move.OnClickMoveRight, move.gameObject);
        MakeButton("LeftMoveBtn", move.oNcLICKMoveleft, move.gameObject);
        MakeButton("Back", levels.Back);
    }

    static void Gameplay()
    {
        var game = Make("GameController").AddComponent<CustomController>();
        game.Paths = Enumerable.Range(1, 5).Select(i => Make("Path" + i, null, false)).ToArray();
        game.DefeatDialogue = Make("Defeat", null, false);
        // Dialog buttons are children of their dialogs, so the click command finds them only while
        // the dialog is shown.
        MakeButton("Restart", game.Restart, game.DefeatDialogue);
        MakeButton("MainMenu", game.MainMenu, game.DefeatDialogue);
        game.pauseDialog = Make("PauseDialog", null, false);
        MakeButton("Resume", game.Resume, game.pauseDialog);
        MakeButton("Exit", game.Exit, game.pauseDialog);
        game.InfoScreen = Make("Info", null, false);
        MakeButton("InfoOk", game.InfoScreenFunc, game.InfoScreen);
        game.timeText = Make("Time").AddComponent<Text>();
        MakeButton("PauseBtn", game.paused);

        var truck = game.Player = Make("Truck");
        var player = truck.AddComponent<Player>();
        // Index order used below: Empty 0, Loaded 1, Body 2, Bin 3, Joints 4, Jaws 5, Hand1 6,
        // Hand2 7, Pivot1 to Pivot3 8 to 10.
        var parts = "Empty Loaded Body Bin Joints Jaws Hand1 Hand2 Pivot1 Pivot2 Pivot3".Split(' ').Select(n => Make(n, truck)).ToArray();
        parts[1].SetActive(false);
        parts[2].transform.rotation = Quaternion.Euler(20, 0, 0);
        player.Joints = parts[4];
        player.Jaws = parts[5];
        parts[5].AddComponent<JawScript>().Player = truck;
        player.Hand1 = parts[6];
        player.Hand2 = parts[7];
        player.Pivots = new[] { parts[8], parts[9], parts[10] };
        parts[9].SetActive(false);
        parts[10].SetActive(false);
        player.JointSlider = MakeSlider("JointSlider", player.JointSliderUsed);
        player.JawSlider = MakeSlider("JawSlider", player.JawsSliderUsed);
        MakeButton("CameraBtn", player.CameraButtonFunc);

        // The Bin carries Magnetic, so touch commands name Bin; its eleven slots, Slot0 to Slot10,
        // lie at x = 0 to 10 and y = 1.
        var magnetic = parts[3].AddComponent<Magnetic>();
        for (int i = 0; i <= 10; i++) Make("Slot" + i, parts[3]).transform.position = new Vector3(i, 1, 0);
        magnetic.Truck = magnetic.MainTruck = truck;
        player.CameraImage = magnetic.CameraImage = Make("CameraHint", null, false);
        MakeButton("CameraOk", magnetic.CameraButtonFunc2, magnetic.CameraImage);

        // Garbage sits at x = 10, 20 and 30 with z = 10, the Hint at (40, 0, 10), the Dump at (50,
        // 0, 50) and the Stones at (-50, 0, 50). The arrows below stay at the origin.
        for (int i = 1; i <= 3; i++) MakeTagged("Garbage" + i, "Garbage", 10 * i, 10).AddComponent<Rigidbody>();
        MakeTagged("Hint", "Cube", 40, 10);
        var dump = MakeTagged("Dump", "Finish", 50, 50);
        Make("DumpFull", dump, false);
        Make("DumpEmpty", dump);
        MakeTagged("Stones", "Stones", -50, 50);
        game.PointerArrow = Make("Arrow");
        game.PointerArrow.AddComponent<LookAt>();
        Make("StoneArrow").AddComponent<lookAtStones>();

        var rotate = (magnetic.AnimTrcuk = Make("AnimTruck", null, false)).AddComponent<RotateTruck>();
        rotate.Joint = Make("Load", rotate.gameObject);
        for (int i = 1; i <= 3; i++) Make("Load" + i, rotate.Joint).AddComponent<Rigidbody>().isKinematic = true;
        rotate.LevelComplete = Make("LevelComplete", null, false);
        MakeButton("Next", game.Next, rotate.LevelComplete);
        Make("Ad Controller").AddComponent<GoogleMobileAdsDemoScript>();

        var settings = Make("Settings").AddComponent<PauseScript>();
        var canvas = settings.SettingCanvas = Make("SettingCanvas", settings.gameObject, false);
        settings.TouchBtn = MakeButton("TouchBtn", settings.OnClickTouch, canvas);
        settings.TiltBtn = MakeButton("TiltBtn", settings.OnClickTilit, canvas);
        settings.SteeringBtn = MakeButton("SteeringBtn", settings.OnClickSteering, canvas);
        settings.SoundBtn = MakeButton("SoundBtn", settings.OnclickSound, canvas);
        // Only the four toggles get an Image, whose sprite name the tests read; Cross and Check
        // are bare named sprites.
        foreach (var button in new[] { settings.TouchBtn, settings.TiltBtn, settings.SteeringBtn, settings.SoundBtn }) button.AddComponent<Image>();
        MakeButton("Home", settings.HomeButtonPressed, canvas);
        MakeButton("Close", settings.ResumeButtonPressed, canvas);
        settings.CrossImg = new Sprite { name = "Cross" };
        settings.CheckImg = new Sprite { name = "Check" };
        settings.ButtonSound = Make("ButtonSound");
        settings.ButtonSound.AddComponent<AudioSource>();
        MakeButton("SettingsBtn", settings.PauseButtonPressed);
    }
}
