/*
 * Builds the game's whole scene in code and then starts it. Build first makes an inactive root,
 * and under it an inactive Prefabs holder for templates that must not run. It then adds the
 * camera, the managers with their tables, one hidden NPC per ID, the cutscenes, the two item
 * canvases, the player with its menus and the desk items. Only after all of that does it activate
 * the root and run one frame. Small helpers compose every object: Obj places a child, Sprite gives
 * it a renderer and a sprite of the same name, Box adds a collider, and MakeItem builds an item
 * with both sprites. The helpers read the static scene and prefabs, so they work only once Build
 * has set them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;

/// <summary>
/// The game's one scene, built as its scene file would hold it, with the fields set as in the
/// inspector. Art and sound are blank placeholders: named sprites and named clips.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Each name gets one clip of half a second when the audio table is filled.
    /// </summary>
    static readonly string[] Sounds = { "Grab Paper", "Drop Paper", "Grab Dagger", "Grab Watch", "Cassette Button",
        "Cassette Release", "Lock Interact", "Open Lock", "Input Fail", "Parry", "Gunshot" };

    /// <summary>
    /// Set at the start of Build and read by the helpers that attach objects to the root or to
    /// Prefabs.
    /// </summary>
    static Transform scene, prefabs;

    public static void Build()
    {
        // Nothing wakes until the scene is whole, as when a scene loads.
        scene = Obj("Scene", null, 0, 0).transform;
        scene.gameObject.SetActive(false);
        prefabs = Obj("Prefabs", scene, 0, 0).transform;
        // Stays inactive when the root is activated, so the templates under it never update.
        prefabs.gameObject.SetActive(false);

        // The camera is centred on the origin, so world (0, 0) is the centre of the screen.
        Obj("Main Camera", scene, 0, 0, -10).AddComponent<Camera>();
        GameObject managers = Obj("Managers", scene, 0, 0);
        managers.AddComponent<GameManager>();
        managers.AddComponent<TimeManager>();
        managers.AddComponent<ItemDepthManager>();
        managers.AddComponent<AudioSource>();
        managers.AddComponent<AudioManager>().effects = Sounds.Select(s => new SoundEffects { name = s, clips = new[] { Clip(s, 0.5f) } }).ToArray();
        GameObject dust = Obj("Dust", prefabs, 0, 0);
        dust.transform.localEulerAngles = new Vector3(0, 0, 90);
        managers.AddComponent<EffectsManager>().effects = new[] { new ParticleEffect { name = "Dust", particle = dust.AddComponent<ParticleSystem>() } };
        // Templates kept under the inactive Prefabs.
        managers.AddComponent<ItemManager>().items = new List<Item> { MakeItem<Item>("Map", ItemID.Map, prefabs, 0, 0, 2, 2), MakeItem<Item>("Diary", ItemID.Diary, prefabs, 0, 0, 1.5f, 2) };

        SceneManager sceneManager = managers.AddComponent<SceneManager>();
        // Leaves out the first value that Enum.GetValues returns.
        foreach (NPCID id in System.Enum.GetValues<NPCID>().Skip(1))
        {
            // Puts a space wherever a lower-case letter meets an upper-case one: an ID OldSailor
            // becomes "Old Sailor" and answers to "Old Sailor" and "Old".
            string fullName = Regex.Replace(id.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
            // All NPCs share the window's spot and start hidden; SceneManager.SetNPC shows one.
            NPC npc = Sprite(fullName, scene, 0, 3.5f).gameObject.AddComponent<NPC>();
            npc.npcID = id;
            npc.possibleNames = new List<string> { fullName, fullName.Split(' ')[0] };
            npc.gameObject.SetActive(false);
            sceneManager.npcs.Add(npc);
        }

        CutsceneManager cutscenes = managers.AddComponent<CutsceneManager>();
        // At x 40 and -40, well outside the camera's 16-by-10-unit view around the origin.
        cutscenes.winCutscene = MakeCutscene("Win cutscene", 40);
        cutscenes.loseCutscene = MakeCutscene("Lose cutscene", -40);

        // The desk spans y -5 to 2 and the window y 2 to 5, so together they fill the view's
        // height; only the window sets overWindow and minimiseItems.
        Canvas("Desk", 0, -1.5f, 16, 7, false);
        Canvas("Window", 0, 3.5f, 10, 3, true);

        // PlayerMouse goes on the same object, where Player.Awake finds it with GetComponent.
        Player player = Obj("Player", scene, 0, 0).AddComponent<PlayerMouse>().gameObject.AddComponent<Player>();
        // Menus wait at y -12, below the view, which ends at y -5.
        player.pauseMenu = MakeMenu<Menu>("Pause menu");
        Button<ResumeGame>("Resume", player.pauseMenu.transform, 0, 0.5f);
        Button<ExitToMenuButton>("Exit to menu", player.pauseMenu.transform, 0, -0.5f);

        TimeTravelMenu menu = player.timeTravelMenu = MakeMenu<TimeTravelMenu>("Time travel menu");
        menu.gameObject.AddComponent<Animator>();
        menu.inputField = Obj("Name field", menu.transform, 0, 2).AddComponent<TMP_InputField>();
        for (int i = 0; i < 3; i++)
        {
            // Three name buttons, at y 1, 0 and -1.
            TimeTravelButton button = Button<TimeTravelButton>("NPC button " + (i + 1), menu.transform, 0, 1 - i);
            button.timeTravelMenu = menu;
            button.nameTextMesh = button.gameObject.AddComponent<TextMeshProUGUI>();
            menu.npcButtons.Add(button);
        }
        Button<ScrollTimeTravelButton>("Scroll up", menu.transform, 3, 0.5f).timeTravelMenu = menu;
        ScrollTimeTravelButton down = Button<ScrollTimeTravelButton>("Scroll down", menu.transform, 3, -0.5f);
        down.timeTravelMenu = menu;
        // Only the lower scroll button gets down set; the upper one keeps the default.
        down.down = true;

        BuildDesk();
        scene.gameObject.SetActive(true);
        // The root is already active, so this frame runs Start and the first Update on everything
        // together.
        Engine.RunFrame();
    }

    static void BuildDesk()
    {
        MakeItem<Item>("Letter", ItemID.StartLetter, scene, -6, -3, 2, 2.5f);
        // The watch and the gun are the only desk items allowed to hover over the window.
        MakeItem<TimeTravelItem>("Pocket watch", ItemID.PocketWatch, scene, -3, -3, 1, 1).canHoverOverWindow = true;
        MakeItem<Dagger>("Dagger", ItemID.Dagger, scene, -6, 0.5f, 2, 0.5f);
        MakeItem<Gun>("Gun", ItemID.Gun, scene, 6, 0.5f, 2, 1).canHoverOverWindow = true;

        Cassette cassette = MakeItem<Cassette>("Cassette", ItemID.Cassette, scene, 0, -3, 3, 2);
        cassette.gameObject.AddComponent<AudioSource>().clip = Clip("Tape", 20);
        // The large sprite's own sprite, named "Cassette", is the default.
        cassette.defaultSprite = cassette.largeSprite.sprite;
        cassette.playingSprite = new Sprite { name = "Cassette playing" };
        cassette.pausedSprite = new Sprite { name = "Cassette paused" };
        cassette.buttonsSprite = cassette.largeSprite;
        string[] functions = { "Play", "Pause", "Stop" };
        for (int i = 0; i < 3; i++)
        {
            // Buttons sit at x -0.75, 0 and 0.75 on the large sprite; i picks both the name and,
            // by its numeric value, the function.
            CassetteButton button = Box(Sprite(functions[i] + " button", cassette.largeSprite.transform, i * 0.75f - 0.75f, -0.5f), 0.5f, 0.5f).gameObject.AddComponent<CassetteButton>();
            button.cassette = cassette;
            button.function = (CassetteButton.CassetteButtonFunction)i;
        }

        CryptexLock cryptex = MakeItem<CryptexLock>("Cryptex lock", ItemID.CryptexLock, scene, 4, -3, 3, 1.5f);
        // One list of ten sprites, shared by all slots and indexed by digit.
        List<Sprite> digits = Enumerable.Range(0, 10).Select(d => new Sprite { name = "digit " + d }).ToList();
        // The correct digits for slots 1 to 3, in order.
        int[] combination = { 3, 1, 4 };
        for (int i = 0; i < 3; i++)
        {
            LockSlot slot = Sprite("Slot " + (i + 1), cryptex.largeSprite.transform, i * 0.75f - 0.75f, 0).gameObject.AddComponent<LockSlot>();
            slot.cryptexLock = cryptex;
            slot.sprites = digits;
            slot.correctDigit = combination[i];
            cryptex.slots.Add(slot);
            foreach (bool scrollDown in new[] { false, true })
            {
                // Each slot gets an up arrow 0.5 above it and a down arrow 0.5 below it.
                LockSlotScroller arrow = Box(Sprite(scrollDown ? "Arrow down" : "Arrow up", slot.transform, 0, scrollDown ? -0.5f : 0.5f), 0.4f, 0.3f).gameObject.AddComponent<LockSlotScroller>();
                arrow.lockSlot = slot;
                arrow.scrollDown = scrollDown;
            }
        }
        cryptex.lockEndSpawn = Obj("Lock end spawn", cryptex.transform, 1.5f, 0).transform;
        // The pieces are templates under Prefabs.
        cryptex.contentsPrefab1 = Piece("Ring", ItemID.Ring);
        cryptex.contentsPrefab2 = Piece("Love letter", ItemID.LoveLetter);
        cryptex.unlockedLockPrefab = Piece("Open lock", ItemID.CryptexLockUnlocked);
        cryptex.lockEndPrefab = Piece("Lock end", ItemID.CryptexLockEnd);

        Blacklight blacklight = MakeItem<Blacklight>("Blacklight", ItemID.Blacklight, scene, 7, -3, 1, 2);
        // The hidden note lies on the letter's spot.
        blacklight.enableOnGrab.Add(Sprite("Hidden note", scene, -6, -3).gameObject);

        TextBox textBox = Obj("Notebook text", scene, -3, 0).AddComponent<TextBox>();
        textBox.textMesh = textBox.gameObject.AddComponent<TextMeshProUGUI>();
        textBox.active = true;
    }

    static GameObject Obj(string name, Transform parent, float x, float y, float z = 0)
    {
        GameObject obj = new GameObject(name);
        // The parent is set first so that the position is local to it; a null parent makes a root
        // object.
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    static SpriteRenderer Sprite(string name, Transform parent, float x, float y)
    {
        SpriteRenderer renderer = Obj(name, parent, x, y).AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = name };
        return renderer;
    }

    static SpriteRenderer Box(SpriteRenderer renderer, float width, float height)
    {
        renderer.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return renderer;
    }

    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }

    // An item with a large sprite and a small one of half its size, each with its collider.
    static T MakeItem<T>(string name, ItemID id, Transform parent, float x, float y, float width, float height) where T : Item
    {
        T item = Obj(name, parent, x, y).AddComponent<T>();
        item.itemID = id;
        item.largeSprite = Box(Sprite(name, item.transform, 0, 0), width, height);
        // The small sprite is half the large size: the 3-by-2 cassette gets a 1.5-by-1 small
        // collider.
        item.smallSprite = Box(Sprite(name + " (small)", item.transform, 0, 0), width / 2, height / 2);
        item.smallSprite.gameObject.SetActive(false);
        return item;
    }

    static PhysicsItem Piece(string name, ItemID id)
    {
        PhysicsItem piece = MakeItem<PhysicsItem>(name, id, prefabs, 0, 0, 1, 1);
        // Besides the two sprite colliders, the root gets its own default-size box and a body with
        // drag 5.
        piece.gameObject.AddComponent<Rigidbody2D>().drag = 5;
        piece.gameObject.AddComponent<BoxCollider2D>();
        return piece;
    }

    static void Canvas(string name, float x, float y, float width, float height, bool window)
    {
        GameObject canvas = Obj(name, scene, x, y);
        canvas.layer = LayerMask.NameToLayer("DocumentCanvas");
        canvas.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        ItemCanvas itemCanvas = canvas.AddComponent<ItemCanvas>();
        // A window canvas sets both flags; the desk sets neither.
        itemCanvas.overWindow = itemCanvas.minimiseItems = window;
    }

    // A menu shown at the centre when open, and moved off the screen below when closed.
    static T MakeMenu<T>(string name) where T : Menu
    {
        T menu = Sprite(name, scene, 0, -12).gameObject.AddComponent<T>();
        menu.openTransform = new MenuTransform { scale = Vector3.one, lerpToSpeed = 0.2f };
        menu.closedTransform = new MenuTransform { pos = new Vector3(0, -12), scale = Vector3.one, lerpToSpeed = 0.2f };
        return menu;
    }

    static T Button<T>(string name, Transform menu, float x, float y) where T : MenuButton
    {
        // Every menu button has a 2.5-by-0.8 box.
        return Box(Sprite(name, menu, x, y), 2.5f, 0.8f).gameObject.AddComponent<T>();
    }

    static Cutscene MakeCutscene(string name, float x)
    {
        GameObject cutscene = Sprite(name, scene, x, 0).gameObject;
        cutscene.AddComponent<Animator>();
        cutscene.AddComponent<AnimationFunctions>();
        Cutscene component = cutscene.AddComponent<Cutscene>();
        // The camera point sits on the cutscene itself, 10 units in front, like the main camera.
        component.cameraPos = Obj("Camera point", cutscene.transform, 0, 0, -10).transform;
        return component;
    }
}
