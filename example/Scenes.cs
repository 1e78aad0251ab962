using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part that the editor does in Unity: the two scenes, built in code from the game's
/// classes, with the plainest objects and game data that let every job run.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Sets the length of both colour arrays and the number of shop entries, and divides the hue
    /// circle, so colour i gets hue i / 31.
    /// </summary>
    public const int ColorCount = 31;

    /// <summary>
    /// Clearing first keeps a second call from adding duplicates; the list position is the build
    /// index, with 0 for boot and 1 for game.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders.Clear();
        SceneManager.builders.Add(BuildBoot);
        SceneManager.builders.Add(BuildGame);
    }

    /// <summary>
    /// The boot scene holds only one object, which carries the Studio script.
    /// </summary>
    static void BuildBoot()
    {
        new GameObject("Studio").AddComponent<Studio>();
    }

    static void BuildGame()
    {
        // Every manager shares this one object; Loop.Load wakes scripts in the order they were
        // added, and Starts run in that list order too, so this sequence is the order of their
        // Awake and Start calls.
        GameObject scriptsObject = new GameObject("SCRIPTS");
        Global global = scriptsObject.AddComponent<Global>();
        BustsController busts = scriptsObject.AddComponent<BustsController>();
        Menu menu = scriptsObject.AddComponent<Menu>();
        ColorBase colorBase = scriptsObject.AddComponent<ColorBase>();
        MissionManager missions = scriptsObject.AddComponent<MissionManager>();
        Tasks tasks = scriptsObject.AddComponent<Tasks>();
        LanguageSystem languages = scriptsObject.AddComponent<LanguageSystem>();
        MusicController music = scriptsObject.AddComponent<MusicController>();
        AdController ads = scriptsObject.AddComponent<AdController>();
        scriptsObject.AddComponent<shop>();
        PurchaseManager purchases = scriptsObject.AddComponent<PurchaseManager>();
        scriptsObject.AddComponent<Tutorial>();

        // Player, menu model and zone.
        GameObject player = new GameObject("Player");
        // The player starts inactive, so its Controller gets no Awake at load; it wakes the first
        // time the player is set active.
        player.tag = "Player";
        player.SetActive(false);
        Controller controller = player.AddComponent<Controller>();
        controller.standartSpeed = 6;
        controller.bustedSpeed = 9;
        CharacterController body = player.AddComponent<CharacterController>();
        body.height = 1;
        controller.light = new GameObject("light").AddComponent<Light>();
        controller.light.transform.SetParent(player.transform);
        // Read right after AddComponent, this is Controller's own initial value of the field, so
        // the light starts at that intensity.
        controller.light.intensity = controller.defaultLightIntensity;
        GameObject playerMenu = new GameObject("PlayerMenu");
        playerMenu.transform.position = new Vector3(0, 0.58f, 5);
        // The zone wakes with the scene, so Zone.instance is set, and Menu.Start hides it.
        GameObject zoneObject = new GameObject("Zone");
        Zone zone = zoneObject.AddComponent<Zone>();
        zone.startSpeed = 2;
        zone.speedMin = 1;

        GameObject sticks = new GameObject("Joystick", typeof(RectTransform));
        Joystick joystick = sticks.AddComponent<Joystick>();
        joystick.background = Ui<Image>("Background", sticks);
        joystick.background.rectTransform.sizeDelta = new Vector2(200, 200);
        joystick.joystick = Ui<Image>("Knob", joystick.background.gameObject);
        joystick.joystick.rectTransform.sizeDelta = new Vector2(80, 80);
        controller.joystick = joystick;
        new GameObject("CristalEffect").AddComponent<ParticleSystem>();
        global.sectors = new GameObject("Sectors");
        global.objects = new GameObject("Objects");

        // Tiles: the start tile and the prefabs of the five tiers.
        global.startBlock = Tile("StartBlock", true, false);
        // Each tier holds exactly one tile, and that same object is also stored in Resources as
        // "blocksN/0"; only the 100 tier is built without hazards.
        global.blocks100 = new[] { Prefab("blocks100/0", Tile("Block100", false, false)) };
        global.blocks500 = new[] { Prefab("blocks500/0", Tile("Block500", false, true)) };
        global.blocks1000 = new[] { Prefab("blocks1000/0", Tile("Block1000", false, true)) };
        global.blocks2000 = new[] { Prefab("blocks2000/0", Tile("Block2000", false, true)) };
        global.blocks5000 = new[] { Prefab("blocks5000/0", Tile("Block5000", false, true)) };
        BuildResources();

        // Shared references.
        global.player = player.transform;
        // Global keeps the Text itself, while Menu keeps only its GameObject to show or hide.
        global.pointsText = Ui<Text>("PointsText");
        menu.pointsText = global.pointsText.gameObject;
        menu.zone = zoneObject;
        menu.player = player;
        menu.playerMenu = playerMenu;
        menu.sticks = sticks;
        colorBase.joystick = joystick.background;
        // The chained assignment makes one AudioSource both MusicController's source and Menu's
        // musicGame.
        music.musicSource = menu.musicGame = new GameObject("musicGame").AddComponent<AudioSource>();
        music.musicList = new[] { new AudioClip { name = "music0" }, new AudioClip { name = "music1" }, new AudioClip { name = "music2" } };
        missions.tasks = tasks;
        // PurchaseManager.Start registers exactly these ids, so they must be set here, before the
        // first frame runs any Start.
        purchases.consumableProducts = new[] { "crystals100", "crystals500", "crystals1000" };

        // Windows start closed; their labels are their children.
        foreach (string window in new[] { "shopWindow", "buyWindow", "nOptionsList", "nMenuList", "closeButton", "donatWindow",
            "colorsMenu", "bustWindow", "languageMenu", "develoversWindow", "missionWindow", "Guide0", "Guide1", "Guide2",
            "Guide3", "Guide4", "CloseGuideButton", "StartGuideWindow", "_321", "respawnButton" })
        {
            // Each name is both a public field of Menu and the name of the new object; a name Menu
            // lacks makes GetField return null, and the build then stops with a
            // NullReferenceException.
            typeof(Menu).GetField(window).SetValue(menu, Closed(window));
        }
        // Objects made by Closed start inactive, so Host.Show lists no label under them until they
        // are opened.
        missions.BonusButton = Closed("BonusButton");
        missions.bonusWindow = Closed("bonusWindow");
        busts.speedBustIndivator = Closed("speedBustIndivator");
        busts.hammerBustIndivator = Closed("hammerBustIndivator");
        busts.lightBustIndivator = Closed("lightBustIndivator");
        busts.zoneBustIndivator = Closed("zoneBustIndivator");
        busts.speedBustText = Ui<Text>("speedBustText", busts.speedBustIndivator);
        busts.hammerBustText = Ui<Text>("hammerBustText", busts.hammerBustIndivator);
        busts.lightBustText = Ui<Text>("lightBustText", busts.lightBustIndivator);
        busts.zoneBustText = Ui<Text>("zoneBustText", busts.zoneBustIndivator);
        menu.text321 = Ui<Text>("text321", menu._321);
        menu.buyText = Ui<Text>("buyText", menu.buyWindow);
        // Unlike the Closed windows, this is active; Show reports it only once its "open" bool is
        // set.
        menu.dieWindow = new GameObject("dieWindow", typeof(RectTransform)).AddComponent<Animator>();
        menu.dieMessage = Ui<Text>("dieMessage", menu.dieWindow.gameObject);
        menu.collectedDiamonds = Ui<Text>("collectedDiamonds", menu.dieWindow.gameObject);
        menu.bustsSelectWindow = new GameObject("bustsSelectWindow", typeof(RectTransform)).AddComponent<Animator>();
        // Labels creates four texts per row, named bustCountText0 to bustCountText3 and so on, one
        // per bust kind.
        menu.bustCountText = Labels("bustCountText", 4, menu.bustWindow);
        menu.bustPrice = Labels("bustPrice", 4, menu.bustWindow);
        menu.bustCountText2 = Labels("bustCountText2", 4, menu.bustsSelectWindow.gameObject);
        menu.x2Tablo = new GameObject("x2Tablo", typeof(RectTransform)).AddComponent<Animator>();
        ads.x2Text = Ui<Text>("x2Text", menu.x2Tablo.gameObject);
        // Set here so the label is non-empty from the start and Show lists it.
        ads.x2Text.text = "X2";
        foreach (string field in new[] { "missionName1", "missionName2", "text1", "text2" })
        {
            typeof(MissionManager).GetField(field).SetValue(missions, Ui<Text>(field, menu.missionWindow));
        }
        missions.slider1 = Ui<Slider>("slider1", menu.missionWindow);
        missions.slider2 = Ui<Slider>("slider2", menu.missionWindow);
        // Three bonus slots, indexed 0 to 2; each is an image object with its own image and text
        // children.
        missions.bonusObject = new GameObject[3];
        missions.bonusImage = new Image[3];
        missions.bonusText = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            missions.bonusObject[i] = Ui<Image>("bonusObject" + i, missions.bonusWindow).gameObject;
            missions.bonusImage[i] = Ui<Image>("bonusImage" + i, missions.bonusObject[i]);
            missions.bonusText[i] = Ui<Text>("bonusText" + i, missions.bonusObject[i]);
        }

        // Data: colours and their shop, missions, flags and translated labels.
        BuildColors(colorBase, menu.colorsMenu);
        // BuildColors creates texts[0], so it must run before this line, or the index would fail.
        global.cristalsText = colorBase.texts[0];
        // Each mission has two tasks and three prizes, each paired with an amount; type empty with
        // 0 marks an unused slot. The first mission asks for 10 crystals and distance 100, and
        // pays 20 crystals and one speed bust.
        tasks.tsk = new[]
        {
            Mission(TaskType._type.crystals, 10, TaskType._type.distance, 100, PrizeType._type.crystals, 20, PrizeType._type.bustSpeed, 1, PrizeType._type.empty, 0),
            Mission(TaskType._type.points, 500, TaskType._type.empty, 0, PrizeType._type.bustHammer, 2, PrizeType._type.bustZone, 1, PrizeType._type.bustLight, 1),
            Mission(TaskType._type.dieWall, 1, TaskType._type.dieZone, 2, PrizeType._type.crystals, 50, PrizeType._type.empty, 0, PrizeType._type.empty, 0),
        };
        // Eight flags, flag0 to flag7, match the eight ids whose sprite pairs BuildResources
        // registers.
        languages.languageButton = Enumerable.Range(0, 8).Select(i => Ui<Image>("flag" + i, menu.languageMenu)).ToArray();
        // The _tabGo label has no parent, so it is a visible root object, while the others sit
        // under closed windows.
        languages.elements = new List<LanguageElement>
        {
            Label("_tabGo", null),
            Label("_welcome", menu.StartGuideWindow),
            Label("_skipTutorial", menu.StartGuideWindow),
            Label("_tasks", menu.missionWindow),
        };

        // FillUnset runs after all explicit wiring, so it only fills what was left null; tasks,
        // shop, purchases and the tutorial are not passed to it.
        foreach (MonoBehaviour script in new MonoBehaviour[] { global, busts, menu, colorBase, missions, languages, music, ads, controller, zone })
        {
            FillUnset(script);
        }
    }

    /// <summary>
    /// Points every reference field left unset at a fresh object of its type named after the
    /// field, and every array left unset at an empty one, as Unity's deserialised fields are.
    /// </summary>
    static void FillUnset(MonoBehaviour script)
    {
        // Only public instance fields are visited; private and [SerializeField] fields stay as
        // they are.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Value-type fields box to non-null and are always skipped, and a null string field
            // matches none of the branches below, so it stays null.
            if (field.GetValue(script) != null) continue;
            Type type = field.FieldType;
            // An array gets zero elements of its own element type, so loops over it run no times
            // instead of throwing.
            if (type.IsArray) field.SetValue(script, Array.CreateInstance(type.GetElementType(), 0));
            else if (type == typeof(GameObject)) field.SetValue(script, new GameObject(field.Name, typeof(RectTransform)));
            else if (type == typeof(Transform)) field.SetValue(script, new GameObject(field.Name).transform);
            else if (typeof(Component).IsAssignableFrom(type)) field.SetValue(script, new GameObject(field.Name, typeof(RectTransform)).AddComponent(type));
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                // Assets such as sprites, clips and materials are built with their parameterless
                // constructor and named after the field.
                var asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = field.Name;
                field.SetValue(script, asset);
            }
        }
    }

    /// <summary>
    /// Built during a scene load, deactivating triggers no Awake; scripts under the object wake
    /// when it is first set active.
    /// </summary>
    static GameObject Closed(string name)
    {
        GameObject window = new GameObject(name, typeof(RectTransform));
        window.SetActive(false);
        return window;
    }

    /// <summary>
    /// The object always gets a RectTransform; with no parent given, it is a root object of the
    /// scene.
    /// </summary>
    static T Ui<T>(string name, GameObject parent = null) where T : Component
    {
        GameObject ui = new GameObject(name, typeof(RectTransform));
        if (parent != null) ui.transform.SetParent(parent.transform);
        return ui.AddComponent<T>();
    }

    /// <summary>
    /// Names are suffixed 0 to count - 1; for example, "bustPrice" with 4 gives bustPrice0 to
    /// bustPrice3.
    /// </summary>
    static Text[] Labels(string name, int count, GameObject parent)
    {
        return Enumerable.Range(0, count).Select(i => Ui<Text>(name + i, parent)).ToArray();
    }

    /// <summary>
    /// The Text is added before the LanguageElement because UpdateLanguage reads it through
    /// GetComponent, and the element's Start fills in the word.
    /// </summary>
    static LanguageElement Label(string key, GameObject parent)
    {
        Text text = Ui<Text>("label" + key, parent);
        LanguageElement element = text.gameObject.AddComponent<LanguageElement>();
        element.key = key;
        return element;
    }

    static Tasks.Tsk Mission(TaskType._type task1, int max1, TaskType._type task2, int max2,
        PrizeType._type bonus1, int count1, PrizeType._type bonus2, int count2, PrizeType._type bonus3, int count3)
    {
        return new Tasks.Tsk
        {
            _task1 = task1, max1 = max1, _task2 = task2, max2 = max2,
            _bonus1 = bonus1, count1 = count1, _bonus2 = bonus2, count2 = count2, _bonus3 = bonus3, count3 = count3,
        };
    }

    /// <summary>
    /// 31 colours of the hue circle; the first three are free and open, 25 to 28 are the unique
    /// ones, and colour i from 3 on costs 5 * (i - 2).
    /// </summary>
    static void BuildColors(ColorBase colorBase, GameObject colorsMenu)
    {
        colorBase.colors = new Color[ColorCount];
        colorBase.Cost = new int[ColorCount];
        colorBase.colorShop = new GameObject("colorShop", typeof(RectTransform));
        colorBase.colorShop.transform.SetParent(colorsMenu.transform);
        for (int i = 0; i < ColorCount; i++)
        {
            // For example, i = 0 gives hue 0 (red), and i = 5 gives about 0.161, an orange-yellow.
            colorBase.colors[i] = Hue(i / (float)ColorCount);
            // Colours 0 to 2 cost nothing; colour 3 costs 5, and colour 30 costs 5 * 28 = 140.
            colorBase.Cost[i] = i < 3 ? 0 : 5 * (i - 2);
            // Every entry has the same children in this order; its SelectedColor marker starts
            // hidden.
            GameObject entry = Ui<Image>("color" + i, colorBase.colorShop).gameObject;
            Ui<Image>("SelectedColor", entry).gameObject.SetActive(false);
            Ui<Text>("Text", entry);
            Ui<Image>("Cristal", entry);
            Ui<Image>("Icon", entry);
            Ui<Image>("key", entry);
        }
        // The shop has one button at half alpha and one crystal label at 0.8 alpha.
        Image shopButton = Ui<Image>("shopButton");
        shopButton.color = new Color(1, 1, 1, 0.5f);
        colorBase.buttons = new[] { shopButton };
        colorBase.texts = new[] { Ui<Text>("cristalsText") };
        colorBase.texts[0].color = new Color(1, 1, 1, 0.8f);
    }

    static Color Hue(float h)
    {
        // Each channel is a clamped triangle over 6h: h = 0 gives (1, 0, 0), h = 1/6 gives (1, 1,
        // 0) and h = 1/3 gives (0, 1, 0).
        float r = Math.Clamp(Math.Abs(h * 6 - 3) - 1, 0, 1);
        float g = Math.Clamp(2 - Math.Abs(h * 6 - 2), 0, 1);
        float b = Math.Clamp(2 - Math.Abs(h * 6 - 4), 0, 1);
        return new Color(r, g, b);
    }

    static GameObject Prefab(string path, GameObject prefab)
    {
        // The prefab is returned as well as registered, so the tier array and Resources hold the
        // same object.
        Resources.Add(path, prefab);
        return prefab;
    }

    /// <summary>
    /// A 25 x 25 tile whose solid floor has its top at y 0, with a Sector, four edge triggers and
    /// three spawn points; a dangerous tile also has a wall with its kill trigger, a trap and a
    /// spinning sphere.
    /// </summary>
    static GameObject Tile(string name, bool isStartBlock, bool dangerous)
    {
        GameObject tile = new GameObject(name);
        // The floor box is centred half a unit down and is one unit tall, so it spans y from -1 to
        // 0.
        Box(tile, new Vector3(0, -0.5f, 0), new Vector3(25, 1, 25), false);
        Sector sector = tile.AddComponent<Sector>();
        sector.isStartBlock = isStartBlock;
        // Each edge trigger is 3 wide at ±11, covering 9.5 to 12.5 from the centre, the inner
        // strip along that side of the 25-wide tile; it is 2 tall, centred at y 1, so it spans y 0
        // to 2.
        sector.left = Edge(tile, "left", new Vector3(-11, 1, 0), new Vector3(3, 2, 25));
        sector.right = Edge(tile, "right", new Vector3(11, 1, 0), new Vector3(3, 2, 25));
        sector.up = Edge(tile, "up", new Vector3(0, 1, 11), new Vector3(25, 2, 3));
        sector.down = Edge(tile, "down", new Vector3(0, 1, -11), new Vector3(25, 2, 3));
        if (isStartBlock)
        {
            // Only the start tile's triggers get direction and start flags; other tiles keep the
            // Trigger defaults.
            sector.left.isLeft = sector.right.isRight = sector.up.isUp = sector.down.isDown = true;
            sector.left.isStartBlock = sector.right.isStartBlock = sector.up.isStartBlock = sector.down.isStartBlock = true;
        }
        // There are three spawn points, point0 to point2: the centre and two opposite corners, 6
        // units out on both axes.
        sector.point = new[] { Vector3.zero, new Vector3(6, 0, -6), new Vector3(-6, 0, 6) }
            .Select((p, i) => Child(tile, "point" + i, p).transform).ToArray();
        if (dangerous)
        {
            // The wall box is 3 tall at local y 1.5, so it stands on the floor from y 0 to 3,
            // across x from -5 to 5 at z -6.
            GameObject wall = Child(tile, "wall", new Vector3(0, 1.5f, -6));
            wall.tag = "Wall";
            wall.AddComponent<Animator>();
            Box(wall, Vector3.zero, new Vector3(10, 3, 1), false);
            // The killer trigger is slightly smaller than the solid wall and sits at the same
            // place, fully inside it.
            Box(Child(wall, "killer", Vector3.zero), Vector3.zero, new Vector3(9.8f, 2.8f, 0.8f), true).gameObject.AddComponent<WallKiller>();
            // The trap is a 4 by 4 trigger from y 0 to 1 in the far-left corner; the sphere sits
            // in the opposite corner.
            Box(Child(tile, "trap", new Vector3(-7, 0.5f, 7)), Vector3.zero, new Vector3(4, 1, 4), true).gameObject.AddComponent<Trap>();
            Child(tile, "sphere", new Vector3(7, 1, 7)).AddComponent<RotateSphere>().speedY = 1;
        }
        return tile;
    }

    static Trigger Edge(GameObject tile, string name, Vector3 center, Vector3 size)
    {
        return Box(Child(tile, name, Vector3.zero), center, size, true).gameObject.AddComponent<Trigger>();
    }

    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        // Parenting comes before the position, so localPosition is measured from the parent.
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = localPosition;
        return child;
    }

    static BoxCollider Box(GameObject owner, Vector3 center, Vector3 size, bool isTrigger)
    {
        // The box's centre and size are local to its owner.
        BoxCollider box = owner.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// The prefabs and blank sprites that the scripts load by path.
    /// </summary>
    static void BuildResources()
    {
        GameObject cristal = new GameObject("Cristal");
        Box(cristal, Vector3.zero, Vector3.one, true);
        // The crystal's script points back at its own root object.
        cristal.AddComponent<Cristal>().cristal = cristal;
        Resources.Add("Cristal", cristal);
        foreach (string bonus in new[] { "speedBust", "zoneBust", "destroyBust", "lightBust", "uniqueColor" })
        {
            GameObject root = new GameObject(bonus);
            GameObject cube = Child(root, "cube", Vector3.zero);
            cube.AddComponent<Renderer>();
            Child(cube, "light", Vector3.zero).AddComponent<Light>();
            GameObject trigger = Child(root, "trigger", Vector3.zero);
            Box(trigger, Vector3.zero, Vector3.one, true);
            Bust pickup = trigger.AddComponent<Bust>();
            // Exactly one flag is true in each pickup, the one matching the prefab's name.
            pickup.isSpeedBust = bonus == "speedBust";
            pickup.isZoneBust = bonus == "zoneBust";
            pickup.isDestroyBust = bonus == "destroyBust";
            pickup.isLightBust = bonus == "lightBust";
            pickup.isUniqueColor = bonus == "uniqueColor";
            Resources.Add(bonus, root);
        }
        GameObject effect = new GameObject("DestroyEffect");
        effect.AddComponent<Destroy>().time = 1;
        Resources.Add("DestroyEffect", effect);
        for (int id = 0; id < 8; id++)
        {
            // Each id gets two sprites whose paths are the id followed by 0 or 1; for example, id
            // 3 gives languages/30 and languages/31.
            Resources.Add("languages/" + id + "0", new Sprite { name = "languages/" + id + "0" });
            Resources.Add("languages/" + id + "1", new Sprite { name = "languages/" + id + "1" });
        }
        foreach (string sprite in new[] { "bonusCrystals", "bonusColor", "bonusSpeed", "bonusZone", "bonusHammer", "bonusLight" })
        {
            Resources.Add(sprite, new Sprite { name = sprite });
        }
    }
}
