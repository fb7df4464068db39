// One test for each thing the game does, played through the level of example/ with its commands,
// then the rules that these rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Checks the game through text commands. Xunit makes a new instance for each test, and the
/// constructor calls Program.Start each time. Play feeds each command to Program.Run and collects
/// the lines it returns, and Click turns names into look-then-click pairs. Assertions read the
/// scene back from EngineHost.Objects by name: positions as Vector3 text, and sounds or snapshot
/// changes as returned event lines. Parallel runs are switched off for the assembly because every
/// test shares EngineHost's static state, and one of them swaps Console.Out.
/// </summary>
public class JobTests
{
    public JobTests() => Program.Start();

    /// <summary>
    /// SelectMany joins every command's output in order, so a test can search lines from any step
    /// of the sequence.
    /// </summary>
    static List<string> Play(params string[] commands) => commands.SelectMany(Program.Run).ToList();

    // Looks at each thing in turn and clicks it.
    static List<string> Click(params string[] names) => Play(names.SelectMany(n => new[] { "look " + n, "click" }).ToArray());

    /// <summary>
    /// First throws when no object has the name, so use Gone to check for an absent or destroyed
    /// object.
    /// </summary>
    static GameObject Get(string name) => EngineHost.Objects.First(o => o.name == name);
    /// <summary>
    /// This is true only when an object of that name is active itself and through all its parents,
    /// so a hidden parent hides it too.
    /// </summary>
    static bool Shown(string name) => EngineHost.Objects.Any(o => o.name == name && o.activeInHierarchy);
    static bool Gone(string name) => EngineHost.Objects.All(o => o.name != name);
    /// <summary>
    /// Positions are compared as the text Vector3 gives, as in "(0.0, 0.0, -2.0)".
    /// </summary>
    static string At(string name) => Get(name).transform.position.ToString();
    /// <summary>
    /// Reads the first material's colour, which is the one the gaze highlight changes.
    /// </summary>
    static Color Colour(string name) => Get(name).GetComponent<MeshRenderer>().materials[0].color;
    static string TextOf(string name) => Get(name).GetComponent<Text>().text;

    [Fact]
    public void StartKeepsTheScreenAwakeAndFadesTheBackgroundOut()
    {
        // The timeout is cleared first, so the assertion shows that start-up sets NeverSleep
        // rather than keeping an earlier value.
        Screen.sleepTimeout = 0;
        Play("wait 0.5");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(Shown("Black background"));
        // The background is still shown at 0.5 s and gone by 1.1 s, so the fade ends between the
        // two.
        Play("wait 0.6");
        Assert.False(Shown("Black background"));
    }

    [Fact]
    public void RightDragTurnsTheCameraArrowsTurnTheRigAndRollStaysZero()
    {
        Play("drag 30 10");
        // The first drag's output is not checked; only the second drag's lines are searched for
        // the hero's turn.
        Assert.Contains("Hero turned to (341, 61, 0)", Play("drag 30 10"));
        // Holding Right for one second turns the rig 5 degrees about y, with x and z left at zero.
        Assert.Contains("Hero rig turned to (0, 5, 0)", Play("hold Right 1"));
    }

    [Fact]
    public void GazeHighlightsAHotspotAndRestoresTheLastOne()
    {
        Play("look Key");
        Assert.Equal(Color.yellow, Colour("Key"));
        Assert.Equal("Key", TextOf("Tooltip"));
        // Looking away restores the first hotspot to white as the new one turns yellow.
        Play("look Gun");
        Assert.Equal(Color.white, Colour("Key"));
        Assert.Equal(Color.yellow, Colour("Gun"));
    }

    [Fact]
    public void ClickingANodeWalksTheRigThereAtItsSpeed()
    {
        Play("look Node 2");
        Assert.True(Shown("Walk instructions"));
        Play("click");
        // AudioSource counts as playing until its clip's length has passed, so this checks that a
        // clip was started on the hero.
        Assert.True(Get("Hero").GetComponent<AudioSource>().isPlaying);
        Assert.Same(Get("Node 2"), NodeManager.Instance.currentposition);
        Assert.True(Shown("Footprints to node 2") && Shown("Walls"));
        Assert.False(Shown("Old footprints") || Shown("Tutorial walls"));
        // At 2 s the rig is half-way to (0, 0, -4), which is 1 unit per second. By 4.1 s it has
        // arrived and the walk instructions are hidden.
        Play("wait 2");
        Assert.Equal("(0.0, 0.0, -2.0)", At("Hero rig"));
        Play("wait 2.1");
        Assert.Equal("(0.0, 0.0, -4.0)", At("Hero rig"));
        Assert.False(Shown("Walk instructions"));
    }

    [Fact]
    public void DoorFadesToBlackAndMovesTheRigAfterASecond()
    {
        // The first wait lets the start-up fade finish (gone by 1.1 s), so the black background
        // seen next comes from the door.
        Play("wait 1.1", "look Door", "click");
        Assert.True(Get("Door").GetComponent<AudioSource>().isPlaying);
        Assert.True(Shown("Black background"));
        Play("wait 0.8");
        Assert.Equal("(0.0, 0.0, 0.0)", At("Hero rig"));
        // The rig is still at the origin at 0.8 s and at (10, 0, 0) at 1.1 s, so the move lands
        // about a second after the click.
        Play("wait 0.3");
        Assert.Equal("(10.0, 0.0, 0.0)", At("Hero rig"));
        Assert.Same(Get("Kitchen"), NodeManager.Instance.currentposition);
        Play("wait 1.1");
        Assert.False(Shown("Black background"));
    }

    [Fact]
    public void BedroomDoorShowsItsLockedDialogWithoutTheKeyAndOpensWithIt()
    {
        // Without the key the click only shows the dialog, and the rig and current node stay put.
        Play("look Bedroom door", "click", "wait 1.1");
        Assert.True(Shown("Locked dialog"));
        Assert.Equal("(0.0, 0.0, 0.0)", At("Hero rig"));
        Assert.Same(Get("Node 1"), NodeManager.Instance.currentposition);
        // Picking up the key first lets the same door move the rig to (20, 0, 0), and the key icon
        // is used up.
        Click("Key", "Bedroom door");
        Play("wait 1.1");
        Assert.Equal("(20.0, 0.0, 0.0)", At("Hero rig"));
        Assert.False(Shown("Key icon"));
    }

    [Fact]
    public void JimsDoorDisablesTheNodesAndMovesAfterTwoAndAHalfSeconds()
    {
        Play("look Jim's door", "click");
        Assert.False(Shown("Node 2"));
        // Node 2 is hidden at once, and the move happens between 2.3 s and 2.6 s after the click.
        Play("wait 2.3");
        Assert.Equal("(0.0, 0.0, 0.0)", At("Hero rig"));
        Play("wait 0.3");
        Assert.Equal("(30.0, 0.0, 0.0)", At("Hero rig"));
    }

    [Fact]
    public void EndRoomDoorShowsTheEndCutscene()
    {
        Play("look End room door", "click");
        Assert.True(Shown("End cutscene") && Shown("End cutscene dialog"));
        Play("wait 1.1");
        Assert.Equal("(50.0, 0.0, 0.0)", At("Hero rig"));
    }

    [Fact]
    public void MainMenuDoorReloadsTheLevel()
    {
        Hero before = Hero.Instance;
        // A reload shows up both as the "level 0 loaded" event and as a new Hero.Instance.
        Assert.Contains("level 0 loaded", Play("look Main menu door", "click", "wait 1.1"));
        Assert.NotSame(before, Hero.Instance);
    }

    [Fact]
    public void MainRoomDoorFadesAndMovesTheRig()
    {
        // As in the door test, the first wait gets past the start-up fade so the shown background
        // belongs to this door.
        Play("wait 1.1", "look Main room door", "click");
        Assert.True(Shown("Black background"));
        Play("wait 1");
        Assert.Equal("(-10.0, 0.0, 0.0)", At("Hero rig"));
    }

    [Fact]
    public void MainRoomDoorClickedBeforeAnythingWasHighlightedThrowsNothing()
    {
        // The stand-in logs an exception in a script to the console, as Unity does.
        TextWriter console = Console.Out;
        // MonoBehaviour.Send writes a caught script exception as its type name, such as
        // NullReferenceException, so any such failure puts this word in the captured text.
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Play("look Main room door", "click");
        // The real console is put back before the assertion, so output after this point is no
        // longer captured.
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void ExaminingShowsItsDialogWhichHidesAfterFifteenSecondsThenTheSecondDialog()
    {
        Click("Toilet");
        Assert.True(Get("Toilet").GetComponent<AudioSource>().isPlaying);
        // The dialog is shown at 14.5 s and hidden by 16 s, which brackets the fifteen-second
        // timer. The next click then brings up the second dialog.
        Play("wait 14.5");
        Assert.True(Shown("Toilet dialog"));
        Play("wait 1.5");
        Assert.False(Shown("Toilet dialog"));
        Play("click");
        Assert.True(Shown("Toilet dialog 2"));
    }

    [Fact]
    public void ANewspaperIsCountedAndTheInventoryBarComesBackUpWhenTheTimerRunsOut()
    {
        Click("Newspaper");
        Assert.Equal("1", TextOf("Newspaper counter"));
        Assert.True(GUIManager.Instance.anim.GetBool("UIGoDown"));
        // The counter reads 1 and UIGoDown is set after the pickup, and 5.1 s later the bool is
        // cleared again.
        Play("wait 5.1");
        Assert.False(GUIManager.Instance.anim.GetBool("UIGoDown"));
    }

    [Fact]
    public void TheSinkFillsTheBottleOnlyWhileTheEmptyBottleIsHeld()
    {
        Click("Sink");
        Assert.True(Shown("Sink dialog 3"));
        Assert.False(Hero.Instance.bWaterBottle);
        // The first sink click without the bottle shows only a dialog. With the empty bottle
        // selected the sink fills it and swaps the two icons.
        Click("Empty bottle", "Sink");
        Play("wait 1.1");
        Assert.True(Hero.Instance.bWaterBottle);
        Assert.True(Shown("Water bottle icon"));
        Assert.False(Shown("Empty bottle icon"));
    }

    [Fact]
    public void ExaminingAndPickingUpWorkWhenTheLastDialogSpotHasNoCloseCollider()
    {
        // Clearing the field covers a last dialog spot with no close collider. The click chain
        // must still reach the second dialog and pick up the oil.
        HotSpotDialog.Instance.enddialogcollider = null;
        Click("Toilet", "Toilet", "Oil");
        Assert.True(Shown("Toilet dialog 2"));
        Assert.True(Gone("Oil"));
    }

    [Fact]
    public void BedsheetMirrorAndOilCanShowWhatTheGuiShowsForThem()
    {
        Click("Bed sheet", "Mirror", "Oil can");
        Assert.True(Shown("Bedsheet") && Shown("Bathroom comment") && Shown("Oil icon"));
        Assert.True(Hero.Instance.bOil);
    }

    [Fact]
    public void BackToTheMainMenuAsksNoClosesAndYesReloads()
    {
        Click("Main menu");
        Assert.True(Shown("Confirmation"));
        Click("No");
        Play("wait 1.1");
        Assert.False(Shown("Confirmation"));
        Click("Main menu", "Yes");
        Assert.Contains("level 0 loaded", Play("wait 1.1"));
    }

    [Fact]
    public void WaterPutsTheFlameOut()
    {
        Click("Flame");
        Assert.True(Shown("Flame dialog"));
        // The flame's position is read before it is destroyed, since Get fails once it is gone.
        string flame = At("Flame");
        // The hiss comes from a new "One shot audio" object of the kind PlayClipAtPoint makes. The
        // smoke clone appears where the flame stood.
        Assert.Contains("sound Hiss from One shot audio", Click("Empty bottle", "Sink", "Flame"));
        Assert.True(Gone("Flame"));
        Assert.Equal(flame, At("Smoke(Clone)"));
        Assert.False(Hero.Instance.bWaterBottle);
    }

    [Fact]
    public void TheStoveThawsTheIceNewspaper()
    {
        Click("Stove");
        Assert.True(Shown("Stove dialog"));
        Click("Freezer", "Stove");
        Play("wait 1.1");
        Assert.Equal(At("Stove"), At("Smoke(Clone)"));
        // After the thaw five pieces are active, counted by activeSelf so their parents' state
        // does not matter.
        Assert.Equal(5, EngineHost.Objects.Count(o => o.name == "Newspaper piece" && o.activeSelf));
        Assert.False(Hero.Instance.bIceNewspaper);
        Assert.False(Shown("Ice newspaper icon"));
    }

    [Fact]
    public void OilOpensTheRustedWindow()
    {
        Click("Window");
        Assert.True(Shown("Window dialog"));
        Click("Oil can", "Window");
        // Opening the window adds one newspaper and uses up the oil.
        Assert.Equal(1, Hero.Instance.Newspapers);
        Assert.True(Gone("Window"));
        Assert.False(Hero.Instance.bOil);
    }

    [Fact]
    public void PickingUpANewspaperPieceAndTheOil()
    {
        Click("Newspaper piece", "Oil");
        Assert.Equal(1, Hero.Instance.Newspapers);
        // Taking one piece leaves three Newspaper piece objects active, and the oil is destroyed
        // on pickup.
        Assert.Equal(3, EngineHost.Objects.Count(o => o.name == "Newspaper piece" && o.activeSelf));
        Assert.True(Shown("Newspaper piece dialog") && Shown("Oil dialog"));
        Assert.True(Gone("Oil"));
        Assert.True(Hero.Instance.bOil);
    }

    [Fact]
    public void PickupInstructionsShowOnceAWalkHotspotWasSeenAndTutorialNodeSwapsTheWalls()
    {
        Play("look Orb 1");
        Assert.False(Shown("Orb instructions"));
        // The orb's instructions stay hidden until a walk hotspot, here Node 2, has been looked
        // at.
        Play("look Node 2", "look Orb 1");
        Assert.True(Shown("Orb instructions"));
        Click("TutorialNode5");
        Assert.False(Shown("Tutorial walls"));
        Assert.True(Shown("White room walls"));
    }

    [Fact]
    public void ThreeOrbsUnlockTheWhiteRoom()
    {
        Click("Orb 1");
        Assert.Equal("1", TextOf("Orb counter"));
        Assert.True(Shown("Orb 2") && Shown("Orb node 2"));
        // The second orb shows the third and hides both orb nodes and the white room door. The
        // third brings them back with the white room node, whose door leads to (40, 0, 0).
        Click("Orb 2");
        Assert.True(Shown("Orb 3") && Shown("Orb 2 instructions"));
        Assert.False(Shown("Orb node 1") || Shown("Orb node 2") || Shown("White room door"));
        Click("Orb 3");
        Assert.True(Shown("Orb node 3") && Shown("White room door") && Shown("White room node"));
        Play("look White room door", "click", "wait 1.1");
        Assert.Equal("(40.0, 0.0, 0.0)", At("Hero rig"));
    }

    [Fact]
    public void AThingOutOfReachTurnsRedAndShowsTheCantReachDialogInstead()
    {
        Play("look Telephone");
        Assert.Equal(Color.red, Colour("Telephone"));
        // Clicking the out-of-reach telephone shows the can't-reach dialog without playing its
        // sound. The dialog is gone within 0.9 s.
        Play("click");
        Assert.True(Shown("Cant reach dialog"));
        Assert.False(Get("Telephone").GetComponent<AudioSource>().isPlaying);
        Play("wait 0.9");
        Assert.False(Shown("Cant reach dialog"));
    }

    [Fact]
    public void ClickingADialogSpotClosesItAndStartsJimsApartment()
    {
        // The 2.6 s wait lets the door's move finish, as in the Jim's door test, before the dialog
        // spot is looked at.
        Play("look Jim's door", "click", "wait 2.6", "look Jim's dialog spot");
        Assert.True(Shown("Jim's dialog close"));
        Play("click", "wait 0.6");
        Assert.False(Shown("Jim's dialog"));
        Assert.True(Shown("Node 2"));
    }

    [Fact]
    public void CutsceneDialogsChainAndTheLastSwapsTheImagesThenTheArrows()
    {
        Click("Cutscene 1");
        // Within a second the first cutscene dialog gives way to the second. Looking at the next
        // cutscene shows its image, and 1.6 s later the old image and arrow are replaced by the
        // new arrow.
        Play("wait 1");
        Assert.False(Shown("Cutscene dialog 1"));
        Assert.True(Shown("Cutscene dialog 2"));
        Play("look Cutscene 2", "wait 0.5");
        Assert.True(Shown("Cutscene image 2"));
        Assert.False(Shown("Arrow 2"));
        Play("wait 1.6");
        Assert.False(Shown("Cutscene image 1") || Shown("Arrow 1"));
        Assert.True(Shown("Arrow 2"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheEighthNewspaperShowsTheEndingAndAllThreeCluesTheAlternatePaper(bool clues)
    {
        // With the three clues taken first, the eighth newspaper brings out the alternate paper;
        // without them it brings out the new one.
        if (clues)
        {
            Click("Gun", "Message", "Liquor");
        }
        // These eleven clicks end with the counter at eight. Five of them take pieces, because the
        // stove's thaw leaves five active.
        Click("Newspaper", "Old newspaper", "Freezer", "Stove", "Oil can", "Window", "Newspaper piece",
            "Newspaper piece", "Newspaper piece", "Newspaper piece", "Newspaper piece");
        Assert.Equal("8", TextOf("Newspaper counter"));
        Assert.True(Shown("All newspapers collected"));
        Assert.False(Shown("Blank newspaper"));
        Assert.Equal(clues, Shown("Alternate newspaper"));
        Assert.Equal(!clues, Shown("New newspaper"));
    }

    [Fact]
    public void ExitIsHighlightedAndAClickQuits()
    {
        Play("look Exit");
        Assert.Equal(Color.yellow, Colour("Exit"));
        Play("click");
        // Quitting is seen through EngineHost.Quit rather than by the program ending.
        Assert.True(EngineHost.Quit);
    }

    [Fact]
    public void EnteringASoundZoneMakesItsSnapshotTheOneInForce()
    {
        // The main room snapshot is in force within 0.1 s of start. Going through the door to the
        // kitchen switches it with a 5 s transition, which TransitionTo writes into the event
        // line.
        Assert.Contains("snapshot Main room in force over 5 s", Play("wait 0.1"));
        Assert.Contains("snapshot Kitchen in force over 5 s", Play("look Door", "click", "wait 1.1"));
        Assert.Equal("Kitchen", EngineHost.Snapshot.name);
    }

    [Fact]
    public void DialogLinesAdvanceAndStartOverAfterTheLast()
    {
        Play("press Narration OnDialogContinue");
        Assert.Equal("This is Jim's place.", TextOf("Narration"));
        // After three presses in all, the narration is hidden and its Counter is back at 0.
        Play("press Narration OnDialogContinue", "press Narration OnDialogContinue");
        Assert.False(Shown("Narration"));
        Assert.Equal(0, Get("Narration").GetComponent<trigDialog>().Counter);
    }

    [Fact]
    public void EditorCameraTurnsOnDragAndMovesWithTheArrows()
    {
        Play("hold Up 1");
        // A one-second Up hold puts the editor camera at (0, 5, -4), and a drag of 30 across then
        // turns it to 30 degrees about y.
        Assert.Equal("(0.0, 5.0, -4.0)", At("Editor camera"));
        Play("drag 30 0");
        Assert.Equal("(0.0, 30.0, 0.0)", Get("Editor camera").transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void DestroyHotspotRemovesItsDestructibleAndShowsItsNode()
    {
        // The trigger's Destroy message removes the Barricade object and shows Node 3.
        Play("press Barricade trigger Destroy");
        Assert.True(Gone("Barricade"));
        Assert.True(Shown("Node 3"));
    }
}
