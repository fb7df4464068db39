// The level, laid out in code as a level file would lay it out: plain named objects with box
// colliders, blank materials and UI Text, with every field that the scripts read wired. The
// hotspots stand on three rings around the start node; the other rooms are nodes far off.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// Shared with the helpers below: Ui and Dialog parent to canvas and dialogs, and Interact and
    /// Pickup add start to each hotspot's InteractionNodes. Build must therefore set canvas and
    /// dialogs before the first Ui call and start before the first Interact. It overwrites all
    /// three on each load.
    /// </summary>
    static Transform canvas, dialogs;
    static GameObject start;

    public static void Build()
    {
        canvas = new GameObject("Canvas").transform;
        // Every object made by Dialog becomes a child of this one. FadeOutDialog on it fades all
        // of its children once its DialogTimer runs down.
        dialogs = new GameObject("Dialogs").transform;
        dialogs.parent = canvas;
        dialogs.gameObject.AddComponent<FadeOutDialog>();

        GUIManager gui = new GameObject("GUI").AddComponent<GUIManager>();
        // FadeCross sits beside GUIManager. When its CrossTimer runs out, it fades out
        // Hero.Instance.dialogcantreach, which is wired further down.
        gui.gameObject.AddComponent<FadeCross>();
        // Built shown, so it starts active and opaque. The next line turns it black with alpha
        // still 1, so BGFadeOut has something to fade from.
        gui.BGFade = Ui("Black background", canvas, null, true);
        gui.BGFade.GetComponent<Graphic>().color = Color.black;
        // GUIManager sets this Animator's UIGoDown back to false when UITimer runs out, and
        // Program reports that flag. The five icons are hidden children of the bar, so
        // GUIFade.FadeIn on one of them raises only that icon from alpha 0.
        gui.anim = Ui("Inventory bar", canvas, null, true).AddComponent<Animator>();
        gui.emptybottleicon = Ui("Empty bottle icon", gui.anim.transform, null);
        gui.waterbottleicon = Ui("Water bottle icon", gui.anim.transform, null);
        gui.keyicon = Ui("Key icon", gui.anim.transform, null);
        gui.icenewspapericon = Ui("Ice newspaper icon", gui.anim.transform, null);
        gui.oilicon = Ui("Oil icon", gui.anim.transform, null);
        gui.bedsheet = Ui("Bedsheet", canvas, null);
        gui.bathroomcomment = Ui("Bathroom comment", canvas, "What was that noise in the bathroom?");
        gui.EndCutscene = Ui("End cutscene", canvas, null);
        gui.EndCutsceneDialog = Ui("End cutscene dialog", canvas, "It is over.");

        // The start node is a bare object at the origin with no collider. It is NodeManager's
        // first position and the node that Interact and Pickup list for each hotspot.
        start = Plain("Node 1", Vector3.zero);
        NodeManager nodes = new GameObject("NodeManager").AddComponent<NodeManager>();
        nodes.currentposition = start;
        // Node 2 is a Thing, so it has a collider and a renderer, and it stands 4 units behind the
        // start along -z. The plain objects wired to it start inactive where they are built
        // hidden.
        HotSpotMovement node2 = Thing("Node 2", new Vector3(0f, 0f, -4f)).AddComponent<HotSpotMovement>();
        node2.Footsteps = Plain("Footprints to node 2", new Vector3(0f, -1f, -2f), false);
        node2.Instructions = Ui("Walk instructions", canvas, "Look at a node and click to walk there.");
        node2.DisableNode = Plain("Tutorial arrow", new Vector3(0f, -1f, -1f));
        node2.TutorialWalls = Plain("Tutorial walls", new Vector3(0f, 0f, -6f));
        node2.EnableWalls = Plain("Walls", new Vector3(0f, 0f, -6f), false);
        // The second entry is the same object as node2.Footsteps, not a copy.
        nodes.Footprints = new[] { Plain("Old footprints", new Vector3(0f, -1f, 1f)), node2.Footsteps };
        nodes.Nodes = new[] { node2.gameObject };

        // The rig carries the Player tag and a 0.5 by 1.8 by 0.5 box, which can overlap the
        // trigger zones built at the end. The camera and Hero sit on a child at the rig's origin,
        // and Program's look command turns that child.
        GameObject rig = Plain("Hero rig", Vector3.zero);
        rig.tag = "Player";
        rig.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1.8f, 0.5f);
        GameObject eyes = new GameObject("Hero") { tag = "MainCamera" };
        eyes.transform.parent = rig.transform;
        eyes.AddComponent<Camera>();
        Hero hero = eyes.AddComponent<Hero>();
        hero.footstepsound = Sound(eyes, "Footsteps", 1f);
        hero.sfxEnterRoom = new AudioClip("Enter room", 1f);
        hero.startcolor = Color.white;
        hero.tooltip = Ui("Tooltip", canvas, "");
        hero.ToolTip = hero.tooltip.GetComponent<Text>();
        // Both counters start shown with "0". GUIManager.FoundNewspaper rewrites counterTemp with
        // the hero's Newspapers count.
        hero.counterTemp = Ui("Newspaper counter", canvas, "0", true).GetComponent<Text>();
        hero.orbcounter = Ui("Orb counter", canvas, "0", true).GetComponent<Text>();
        hero.dialogcantreach = Ui("Cant reach dialog", canvas, "I can't reach that from here.");
        // These four stand at x 40, the x of the white room's node that Door builds further down.
        // Only the blank newspaper starts shown.
        hero.blankpaper = Plain("Blank newspaper", new Vector3(40f, 0f, 2f));
        hero.newnewspaper = Plain("New newspaper", new Vector3(40f, 0f, 2f), false);
        hero.altnewspaper = Plain("Alternate newspaper", new Vector3(40f, 0f, 2f), false);
        hero.WhiteRoomNode = Plain("White room node", new Vector3(40f, 0f, 3f), false);

        // Interact returns the hotspot so a caller can add to it. Here the flush source goes on
        // the toilet's own object.
        Sound(Interact("Toilet", "dtoilet", 0, 0).gameObject, "Flush", 2f);
        Interact("Newspaper", "dnewspaper", 0, 1);
        Interact("Old newspaper", "dnewspaper2", 0, 2);
        Interact("Empty bottle", "demptywaterbottle", 0, 3);
        Interact("Sink", "dwaterbottle", 0, 4).scrDialog3 = Dialog("Sink dialog 3");
        Interact("Key", "dkey", 0, 5);
        Interact("Bed sheet", "dbedsheet", 0, 6);
        HotSpotInteract telephone = Interact("Telephone", "dtelephone", 0, 7);
        Sound(telephone.gameObject, "Ring", 2f);
        // Interact put the start node at index 0, so this line swaps it for node 2 rather than
        // adding a second node.
        telephone.InteractionNodes[0] = node2.gameObject;
        Interact("Mirror", "dtrigbathroom", 0, 9);
        Interact("Freezer", "dicenewspaper", 0, 10);
        Interact("Oil can", "doil", 0, 11);
        Interact("Gun", "dgun", 0, 12);
        Interact("Message", "dmorganmsg", 0, 13);
        Interact("Liquor", "dliquor", 0, 14);
        // Built hidden. The Yes and No hotspots parented under it below are then not active in the
        // hierarchy, so Program's Find cannot pick them and EngineHost runs none of their scripts
        // until the confirmation shows.
        GameObject confirmation = Plain("Confirmation", Vector3.zero, false);
        confirmation.AddComponent<Text>().text = "Return to the main menu?";
        Interact("Main menu", "rettomain", 0, 15).Confirmation = confirmation;
        Interact("Yes", "Yes", 1, 0).transform.parent = confirmation.transform;
        HotSpotInteract no = Interact("No", "No", 1, 1);
        no.Confirmation = confirmation;
        no.transform.parent = confirmation.transform;

        // The smoke prefab stands out of sight, as a prefab stands outside the scene.
        GameObject smoke = Plain("Smoke", new Vector3(0f, -50f, 0f));
        // The flame, stove and window are not built through Interact. Each stands on ring 1 and
        // shares the one smoke object; Slot(1, 2) puts the flame at about (2.1, 1.5, 2.1).
        HotSpotInteractFlame flame = Thing("Flame", Slot(1, 2)).AddComponent<HotSpotInteractFlame>();
        Sound(flame.gameObject, "Hiss", 1f);
        // The flame's Flame field is its own object, just as the stove's Stove and stove fields
        // below are its own object and transform.
        flame.Flame = flame.gameObject;
        flame.Smoke = smoke;
        flame.scrDialog = Dialog("Flame dialog");
        flame.scrDialog2 = Dialog("Flame dialog 2");
        flame.InteractionNodes.Add(start);
        HotSpotInteractIce ice = Thing("Stove", Slot(1, 3)).AddComponent<HotSpotInteractIce>();
        ice.Stove = ice.gameObject;
        ice.stove = ice.transform;
        ice.Smoke = smoke;
        // This newspaper piece on slot 9 starts hidden and is handed to the stove. The loop below
        // adds four shown pieces on slots 5 to 8, so five objects share the name.
        ice.newspaper = Pickup("Newspaper piece", 9, false).gameObject;
        ice.scrDialog = Dialog("Stove dialog");
        ice.scrDialog2 = Dialog("Stove dialog 2");
        ice.InteractionNodes.Add(start);
        HotSpotInteractRust rust = Thing("Window", Slot(1, 4)).AddComponent<HotSpotInteractRust>();
        rust.Window = rust.gameObject;
        rust.scrDialog = Dialog("Window dialog");
        rust.scrDialog2 = Dialog("Window dialog 2");

        for (int slot = 5; slot < 9; slot++)
        {
            Pickup("Newspaper piece", slot);
        }
        Pickup("Oil", 10);
        // The orbs are built from last to first, so each Orb field can point at the next one: orb1
        // to orb2, then orb2 to orb3. Only orb 1 starts shown.
        HotSpotPickup orb3 = Pickup("Orb 3", 13, false);
        // Orb node 3 is a single hidden object that both orb3.Node and orb2.Node3 point to, just
        // as orb1.Node2 and orb2.Node2 share one object below.
        orb3.Node = Plain("Orb node 3", new Vector3(0f, 0f, 8f), false);
        HotSpotPickup orb2 = Pickup("Orb 2", 12, false);
        orb2.Orb = orb3.gameObject;
        orb2.Instructions = Ui("Orb 2 instructions", canvas, "One more orb.");
        orb2.Node = Plain("Orb node 1", new Vector3(0f, 0f, 6f));
        orb2.Node2 = Plain("Orb node 2", new Vector3(0f, 0f, 7f), false);
        orb2.Node3 = orb3.Node;
        HotSpotPickup orb1 = Pickup("Orb 1", 11);
        orb1.Orb = orb2.gameObject;
        orb1.Instructions = Ui("Orb instructions", canvas, "Collect the orbs.");
        orb1.Node2 = orb2.Node2;
        HotSpotPickup tutorialNode = Pickup("TutorialNode5", 14);
        // This is the very object that node 2 holds as TutorialWalls. WRWall is a hidden wall at
        // the white room's x of 40.
        tutorialNode.TutorialWall = node2.TutorialWalls;
        tutorialNode.WRWall = Plain("White room walls", new Vector3(40f, 0f, 0f), false);
        Thing("Exit", Slot(1, 15)).AddComponent<HotSpotExit>();

        // Doors stand on ring -1, 1.5 units below the start. Each leads to a plain node far off
        // along x: kitchen 10, bedroom 20, Jim's 30, white room 40, end room 50, menu 60, and the
        // main room at -10.
        Door("Door", 0, "Kitchen", 10f);
        HotSpotMoveToRoom bedroom = Door("Bedroom door", 1, "Bedroom", 20f);
        bedroom.ToBedroom = true;
        bedroom.scrdialog = Dialog("Locked dialog");
        HotSpotMoveToRoom jims = Door("Jim's door", 2, "Jim's apt", 30f);
        jims.ToJimsApt = true;
        jims.Footsteps = Plain("Footprints to Jim's", new Vector3(30f, -1f, 0f), false);
        Door("End room door", 4, "End room", 50f).EndRoom = true;
        Door("Main menu door", 5, "Menu", 60f).ToMainMenu = true;
        // Not made by Door, so it gets neither the Door tag nor a creak source.
        HotSpotMoveToRoomInitial mainRoom = Thing("Main room door", Slot(-1, 6)).AddComponent<HotSpotMoveToRoomInitial>();
        mainRoom.Node = Plain("Main room", new Vector3(-10f, 0f, 0f)).transform;

        // Built before both cutscene spots because both use it: it is the first spot's NextDialog
        // and the second spot's Dialog.
        GameObject cutsceneDialog2 = Ui("Cutscene dialog 2", canvas, "And then the lights went out.");
        HotSpotDialog cutscene1 = Thing("Cutscene 1", Slot(-1, 8)).AddComponent<HotSpotDialog>();
        cutscene1.Cutscene = true;
        cutscene1.Dialog = Ui("Cutscene dialog 1", canvas, "It was a long night.", true);
        cutscene1.NextDialog = cutsceneDialog2;
        HotSpotDialog cutscene2 = Thing("Cutscene 2", Slot(-1, 9)).AddComponent<HotSpotDialog>();
        // One chained assignment sets Cutscene, End and DisableDialog to true.
        cutscene2.Cutscene = cutscene2.End = cutscene2.DisableDialog = true;
        cutscene2.Dialog = cutsceneDialog2;
        // Image 1 and arrow 1 start shown, image 2 and arrow 2 hidden. The white room door below
        // takes arrow 2 as its LastCutsceneArrow.
        cutscene2.CutsceneImg = Ui("Cutscene image 1", canvas, null, true);
        cutscene2.NextCutsceneImg = Ui("Cutscene image 2", canvas, null);
        cutscene2.Arrow = Ui("Arrow 1", canvas, null, true);
        cutscene2.NextArrow = Ui("Arrow 2", canvas, null);
        HotSpotMoveToRoom whiteRoom = Door("White room door", 3, "White room", 40f);
        whiteRoom.ToWhiteRoom = true;
        whiteRoom.CutsceneWhiteRoomDoor = Plain("Cutscene white room door", new Vector3(40f, 0f, -2f));
        whiteRoom.LastCutsceneArrow = cutscene2.NextArrow;
        // Built after cutscene 2 so it can take NextArrow, then switched off.
        // GUIManager.UnlockWhiteRoom turns it back on through hero.returntowhiteroom, together
        // with hero.WhiteRoomNode.
        whiteRoom.gameObject.SetActive(false);
        hero.returntowhiteroom = whiteRoom.gameObject;
        // Made last, so that it is HotSpotDialog.Instance, whose fields the other scripts read.
        HotSpotDialog jim = Thing("Jim's dialog spot", new Vector3(30f, 0f, 2f)).AddComponent<HotSpotDialog>();
        jim.StartJimsApt = true;
        jim.Dialog = Ui("Jim's dialog", canvas, "Jim? Are you home?", true);
        // Hidden, half a unit below Jim's dialog spot.
        jim.enddialogcollider = Plain("Jim's dialog close", new Vector3(30f, -0.5f, 2f), false);
        jim.AllNewspapersCollected = Ui("All newspapers collected", canvas, "That was the last page.");

        // Each zone is a trigger cube centred on its room. The main room's is 12 wide around the
        // origin, where the hero rig starts; the kitchen's is 4 wide around (10, 0, 0), so it
        // spans x 8 to 12.
        Zone("Main room zone", Vector3.zero, 12f, "Main room");
        Zone("Kitchen zone", new Vector3(10f, 0f, 0f), 4f, "Kitchen");
        GameObject narration = Ui("Narration", canvas, "Where am I?", true);
        // trigDialog gets the narration object itself as scrDialog, plus that object's Text. The
        // first of its three lines matches the narration's starting text.
        trigDialog lines = narration.AddComponent<trigDialog>();
        lines.scrDialog = narration;
        lines.DialogText = narration.GetComponent<Text>();
        lines.arLine = new List<string> { "Where am I?", "This is Jim's place.", "Something happened here." };
        Plain("Editor camera", new Vector3(0f, 5f, -10f)).AddComponent<MouseMovements>();
        // Trigger and barricade share the point (0, 0, -8), and neither has a collider. Node 3
        // starts hidden one unit further back.
        HotSpotDestroy barricade = Plain("Barricade trigger", new Vector3(0f, 0f, -8f)).AddComponent<HotSpotDestroy>();
        barricade.destructible = Plain("Barricade", new Vector3(0f, 0f, -8f));
        barricade.node = Plain("Node 3", new Vector3(0f, 0f, -9f), false);
    }

    // Slot 0 to 15 of ring -1, 0 or 1: 3 units out from the start node, 1.5 units apart in height.
    static Vector3 Slot(int ring, int slot)
    {
        // Each slot is a sixteenth of a turn, 22.5°, turning from +z toward +x, so slot 0 gives
        // (0, y, 3), slot 4 gives (3, y, 0) and slot 8 gives (0, y, -3). Height is y = 1.5 × ring,
        // for example -1.5 for the doors.
        double angle = slot * Math.PI / 8.0;
        return new Vector3(3f * (float)Math.Sin(angle), 1.5f * ring, 3f * (float)Math.Cos(angle));
    }

    static GameObject Plain(string name, Vector3 position, bool shown = true)
    {
        GameObject plain = new GameObject(name);
        plain.transform.position = position;
        plain.SetActive(shown);
        return plain;
    }

    /// <summary>
    /// Adds a 0.5-unit box collider and a MeshRenderer on top of Plain. Program reports colour
    /// through the renderer's first material.
    /// </summary>
    static GameObject Thing(string name, Vector3 position, bool shown = true)
    {
        GameObject thing = Plain(name, position, shown);
        thing.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        thing.AddComponent<MeshRenderer>();
        return thing;
    }

    // A UI image (no text) or Text; a hidden one starts transparent, ready to fade in.
    static GameObject Ui(string name, Transform parent, string text, bool shown = false)
    {
        GameObject ui = new GameObject(name);
        ui.transform.parent = parent;
        Graphic graphic = text == null ? ui.AddComponent<Graphic>() : ui.AddComponent<Text>();
        (graphic as Text)?.text = text;
        // Shown UI is opaque white. Hidden UI is inactive with alpha 0, so GUIFade.FadeIn, which
        // starts from the first Graphic's alpha, takes it from 0 to 1. Null text gives a bare
        // Graphic; any non-null text gives a Text.
        graphic.color = new Color(1f, 1f, 1f, shown ? 1f : 0f);
        ui.SetActive(shown);
        return ui;
    }

    /// <summary>
    /// The text is the name plus a full stop, for example "Sink dialog 3.", and the dialog sits
    /// hidden under Dialogs.
    /// </summary>
    static GameObject Dialog(string name) => Ui(name, dialogs, name + ".");

    static AudioSource Sound(GameObject owner, string clip, float length)
    {
        AudioSource source = owner.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip, length);
        return source;
    }

    static HotSpotInteract Interact(string name, string item, int ring, int slot)
    {
        // Stands on the given ring and slot, with two hidden dialogs named after the hotspot and
        // the start node as interaction node 0.
        HotSpotInteract hotspot = Thing(name, Slot(ring, slot)).AddComponent<HotSpotInteract>();
        hotspot.item = item;
        hotspot.scrDialog = Dialog(name + " dialog");
        hotspot.scrDialog2 = Dialog(name + " dialog 2");
        hotspot.InteractionNodes.Add(start);
        return hotspot;
    }

    static HotSpotPickup Pickup(string name, int slot, bool shown = true)
    {
        // Always on ring 1, with only one dialog. Passing shown as false builds it inactive, as
        // with the slot 9 newspaper piece and orbs 2 and 3.
        HotSpotPickup pickup = Thing(name, Slot(1, slot), shown).AddComponent<HotSpotPickup>();
        pickup.scrDialog = Dialog(name + " dialog");
        pickup.InteractionNodes.Add(start);
        return pickup;
    }

    static HotSpotMoveToRoom Door(string name, int slot, string room, float x)
    {
        // Tags the object "Door" and gives it a creak source as opendoor. The room node is a plain
        // object at (x, 0, 0) named after the room.
        GameObject door = Thing(name, Slot(-1, slot));
        door.tag = "Door";
        HotSpotMoveToRoom hotspot = door.AddComponent<HotSpotMoveToRoom>();
        hotspot.opendoor = Sound(door, "Door creak", 1.5f);
        hotspot.Node = Plain(room, new Vector3(x, 0f, 0f)).transform;
        return hotspot;
    }

    static void Zone(string name, Vector3 position, float size, string snapshot)
    {
        GameObject zone = Plain(name, position);
        BoxCollider box = zone.AddComponent<BoxCollider>();
        box.size = new Vector3(size, size, size);
        box.isTrigger = true;
        // The snapshot is a new AudioMixerSnapshot that carries only the room's name.
        zone.AddComponent<TrigSoundZone>().amMixer = new AudioMixerSnapshot { name = snapshot };
    }
}
