using FunkyCode;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part and no more: the two level scenes built in code with the objects that the
/// scripts find or read (blank placeholder art), loaded and run frame by frame.
/// </summary>
public static class Scenes
{
    /// <summary>Registers "Level 1" and "Level 2" and loads "Level 1"; a seed makes the run repeatable.</summary>
    public static void Start(int? seed)
    {
        Host.Reset();
        if (seed.HasValue) Random.InitState(seed.Value);
        Host.AddScene("Level 1", () => Build(1));
        Host.AddScene("Level 2", () => Build(2));
        SceneManager.LoadScene("Level 1");
        Host.Frame();
    }

    public static WorldGenerator Generator => GameObject.Find("_Generator").GetComponent<WorldGenerator>();

    /// <summary>Runs frames until the generator has finished (its debug canvas hidden) and one more.</summary>
    public static bool Generate(int maxFrames = 5000)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            Host.Frame();
            if (!Generator.debug_ui.enabled)
            {
                Host.Frame();
                return true;
            }
        }
        return false;
    }

    static GameObject Make(string name, GameObject parent = null, bool asset = false, string tag = "Untagged")
    {
        GameObject go = asset ? Host.Asset(name) : new GameObject(name);
        go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    static Sprite Blank() => Sprite.Create(new Texture2D(16, 16), new Rect(0, 0, 16, 16), new Vector2(0.5f, 0.5f), 16);

    static T Child<T>(string name, GameObject parent) where T : Behaviour, new() => Make(name, parent).AddComponent<T>();

    static void Build(int level)
    {
        GameObject grid = Make("grid");
        GameObject enemies = Make("enemies");
        Vector3 away = new Vector3(-20, -20, 0);

        GameObject cam = Make("Main Camera", tag: "MainCamera");
        cam.transform.position = new Vector3(39, 39, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraDrag>().camerazoom = 40;
        LightCycle cycle = Make("Light Cycle").AddComponent<LightCycle>();
        cycle.time = 1;

        foreach (string spell in new[] { "firebolt", "icebolt", "water", "lightningbolt", "lightbeam" })
        {
            GameObject s = Make(spell);
            s.transform.position = away;
            s.AddComponent<SpriteRenderer>().sprite = Blank();
            s.AddComponent<CircleCollider2D>();
        }
        foreach (string kind in new[] { "simple_enemy", "stone_golem", "cave_bat" })
        {
            GameObject e = Make(kind, tag: "enemy");
            e.transform.position = away;
            e.AddComponent<SpriteRenderer>().sprite = Blank();
            e.AddComponent<Rigidbody2D>();
            e.AddComponent<CircleCollider2D>();
            simplesearch ai = e.AddComponent<simplesearch>();
            ai.enabled = false;
            ai.xpgain = 25;
            ai.name = Child<Text>("name", e);
            ai.health = Child<Slider>("health", e);
        }
        Make("torchlight").AddComponent<Light2D>();

        if (level == 1) BuildMainUI();

        GameObject tile = Make("tile", asset: true);
        tile.AddComponent<SpriteRenderer>().sprite = Blank();
        tile.AddComponent<Cell>();
        GameObject exit = Make("exit", asset: true, tag: "exit");
        exit.AddComponent<BoxCollider2D>();
        exit.AddComponent<advancelevel>();

        GameObject debug = Make("debug_ui");
        GameObject gen = Make("_Generator");
        GenerateGrid gg = gen.AddComponent<GenerateGrid>();
        gg.w = gg.h = 78;
        gg.cube1 = tile;
        gg.parent = grid;
        GridToQuadrant gtq = gen.AddComponent<GridToQuadrant>();
        gtq.a1 = Make("a1");
        gtq.a2 = Make("a2");
        gtq.a3 = Make("a3");
        gtq.a4 = Make("a4");
        gtq.brdr = Make("brdr");
        WorldGenerator wg = gen.AddComponent<WorldGenerator>();
        wg.level = level;
        wg.complexity = 60;
        wg.searchdist = 10;
        wg.tol_destroy = 3;
        wg.tol_create = 7;
        wg.max_smooth_attempts = 2;
        wg.debug_ui = debug.AddComponent<Canvas>();
        wg.status = Child<Text>("status", debug);
        wg.cellc = Child<Text>("open_cells", debug);
        wg.roomc = Child<Text>("rooms", debug);
        wg.roomc1 = Child<Text>("room_1", debug);
        wg.roomc2 = Child<Text>("room_2", debug);
        wg.roomc3 = Child<Text>("room_3", debug);
        wg.roomc4 = Child<Text>("room_4", debug);
        wg.traderstatus = Child<Text>("trader", debug);
        wg.enemyspawns = Child<Text>("enemy_spawns", debug);
        wg.scenespawns = Child<Text>("scene_spawns", debug);
        wg.gg = gg;
        wg.gtq = gtq;
        wg.lc = cycle;
        wg.player = level == 1 ? BuildPlayer() : null;
        wg.exit = exit;
        TileAssignment ta = gen.AddComponent<TileAssignment>();
        ta.room_1 = Blank();
        ta.room_2 = Blank();
        ta.room_3 = Blank();
        ta.room_4 = Blank();
        ta.room_5 = Blank();
        ta.room_6 = Blank();
        wg.ta = ta;
        SpawnManager sm = gen.AddComponent<SpawnManager>();
        sm.parent_folder = enemies;
        wg.sm = sm;
    }

    static void BuildMainUI()
    {
        GameObject ui = Make("_mainUI");
        ui.AddComponent<SceneStay>();
        Child<Image>("ui_health", ui).sprite = Blank();
        Child<Slider>("mana", ui);
        Child<Slider>("xpbar", ui);
        Child<Text>("lvl-var", ui);
        Child<Text>("currentspell", ui);
        Child<Text>("floor", ui);
        Child<Canvas>("selection", ui);
        Child<Canvas>("demoend_ui", ui).enabled = false;
    }

    static GameObject BuildPlayer()
    {
        GameObject root = Make("_player", asset: true);
        GameObject body = Make("player", root, true, "Player");
        Player player = body.AddComponent<Player>();
        player.heartsprites = new[] { Blank(), Blank(), Blank(), Blank() };
        player.selectionui = GameObject.Find("selection").GetComponent<Canvas>();
        body.AddComponent<SpriteRenderer>().sprite = Blank();
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<CircleCollider2D>();
        GameObject aura = Make("aura", body, true, "aura");
        aura.AddComponent<Aura>();
        body.AddComponent<playermovement>().aura = aura;
        GameObject arm = Make("arm", root, true);
        arm.AddComponent<playerarm>().player = body;
        GameObject cast = Make("_spellcast", arm, true);
        GameObject orb = Make("stafforb", cast, true);
        orb.AddComponent<SpriteRenderer>();
        orb.AddComponent<Light2D>();
        SpellControl spells = cast.AddComponent<SpellControl>();
        spells.stafforb = orb;
        spells.orbemit = new Material();
        return root;
    }
}
