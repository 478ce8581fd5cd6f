/*
 * Drives the example's scripts end to end. Most tests load the level with Scenes.Start(7) or
 * Play.Level1, step Host frames, set Input, send trigger and collision messages through Play, and
 * then assert on GameObjects looked up by name. Tiles are found by names of the form
 * "x{column}y{row}", the generator through Play.Generator and the player's stats through
 * Player.startchoice. Static state such as Input and Time.timeScale is shared between tests.
 * Within a test the number and order of frames decide what has happened yet. The last two tests
 * call SpriteMesh and LayerEventSetting directly, with no scene.
 */
using FunkyCode;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of JOBS.md, each through the scripts on the example's scenes.</summary>
public class JobTests
{
    [Fact]
    public void LevelGenerationGrowsTheCaveAndShowsItsFigures()
    {
        Scenes.Start(7);
        Assert.True(Scenes.Generate());
        WorldGenerator wg = Play.Generator;
        // x78y78 exists and x79y78 does not, so the grid ends at 78. The loops below visit 1 to 78
        // and leave row and column 0 out. The tile at (10,10) is in quadrant 3 and the one at
        // (60,60) is in quadrant 1.
        Assert.NotNull(GameObject.Find("x78y78"));
        Assert.Null(GameObject.Find("x79y78"));
        Assert.Equal(3, Play.Tile(10, 10).quadrant);
        Assert.Equal(1, Play.Tile(60, 60).quadrant);
        int walls = 0, edges = 0, roomTiles = 0, traders = 0;
        for (int y = 1; y <= 78; y++)
        {
            for (int x = 1; x <= 78; x++)
            {
                GameObject tile = GameObject.Find("x" + x + "y" + y);
                SpriteRenderer sr = tile.GetComponent<SpriteRenderer>();
                // Every visited tile sits at z = 5. Every tile tagged wall must carry a
                // BoxCollider2D, a LightCollider2D and a solid Cell.
                Assert.Equal(5, tile.transform.position.z);
                if (tile.tag == "wall")
                {
                    walls++;
                    Assert.NotNull(tile.GetComponent<BoxCollider2D>());
                    Assert.NotNull(tile.GetComponent<LightCollider2D>());
                    Assert.True(tile.GetComponent<Cell>().solid);
                }
                // Edges are counted by their gray tint and room tiles by any of the four room
                // sprites of wg.ta. The test needs at least one edge, one room tile and one wall.
                if (sr.color == Color.gray) edges++;
                if (sr.sprite == wg.ta.room_1 || sr.sprite == wg.ta.room_2 || sr.sprite == wg.ta.room_3 || sr.sprite == wg.ta.room_4) roomTiles++;
                if (tile.GetComponent<StoreManager>() != null) traders++;
            }
        }
        Assert.True(walls > 0 && edges > 0 && roomTiles > 0);
        // A kept level has at least 780 open cells and a reached exit. The UI texts must echo the
        // generator's counters in the form "label = value".
        Assert.True(wg.infected_cell_count >= 780 && wg.exitfound);
        Assert.Equal("open_cells = " + wg.infected_cell_count, wg.cellc.text);
        Assert.Equal("declared_room_count = " + wg.rooms, wg.roomc.text);
        Assert.Equal("room_2_cell_count = " + wg.room2, wg.roomc2.text);
        Assert.Equal("EnemySpawnpoints = " + wg.enemyspawnsnum, wg.enemyspawns.text);
        // The trader text is "Trader Spawned" only when exactly one visited tile has a
        // StoreManager; with none or several it must stay null.
        Assert.Equal(traders == 1 ? "Trader Spawned" : null, wg.traderstatus.text);
        Assert.Equal("Floor 1", GameObject.Find("floor").GetComponent<Text>().text);
        // At least one enemy must be spawned, and no more than there are spawn points.
        Assert.InRange(wg.sm.parent_folder.transform.childCount, 1, wg.enemyspawnsnum);
        Assert.Equal((Vector3)wg.exitpos, GameObject.Find("exit").transform.position);
        // The light time is 0.75 on floor 1; the exit test expects 0.5 on floor 2.
        Assert.Equal(0.75f, wg.lc.time);
        Assert.NotNull(GameObject.Find("torchlight(Clone)"));

        // After 80 frames the camera is over the player in x and y (z is not compared), at
        // orthographic size 3.5.
        Play.Frames(80);
        Camera cam = Camera.main;
        Assert.Equal((Vector2)GameObject.Find("player").transform.position, (Vector2)cam.transform.position);
        Assert.Equal(3.5f, cam.orthographicSize);

        // A room cell with more comrades takes over the next cell of another room.
        GameObject taker = GameObject.Find("x2y0"), taken = GameObject.Find("x1y0");
        // Painting x3y0 cyan gives the cyan taker at x2y0 a cyan neighbour, while the blue x1y0
        // has none. So after one frame x1y0 turns cyan.
        GameObject.Find("x3y0").GetComponent<SpriteRenderer>().color = Color.cyan;
        taker.AddComponent<roomdeclare>().roomclr = Color.cyan;
        taken.AddComponent<roomdeclare>().roomclr = Color.blue;
        Host.Frame();
        Assert.Equal(Color.cyan, taken.GetComponent<SpriteRenderer>().color);

        // A grid wider than it is tall is carved inside its rows.
        Scenes.Start(7);
        // Setting gg.w to 100 before any frame makes the grid wider than tall. The player being
        // found after one frame shows that generation still finishes.
        Play.Generator.gg.w = 100;
        Host.Frame();
        Assert.NotNull(GameObject.Find("player"));
    }

    [Fact]
    public void RerollLoadsTheLevelAgainAndGeneratesANewOne()
    {
        Play.Level1(1);
        GameObject generator = GameObject.Find("_Generator"), ui = GameObject.Find("_mainUI");
        Play.Generator.debug_reroll = true;
        // Stepping up to 1000 frames until _Generator is a different object waits for the level to
        // load again. The cap stops a level that never reloads from looping forever; in that case
        // NotSame fails.
        for (int i = 0; i < 1000 && GameObject.Find("_Generator") == generator; i++) Host.Frame();
        Assert.NotSame(generator, GameObject.Find("_Generator"));
        Assert.NotSame(ui, GameObject.Find("_mainUI"));
        // On floor 1 a reroll takes the player and main UI away with the old scene, and Generate
        // on the new scene spawns a new player.
        Assert.Null(GameObject.Find("player"));
        Assert.True(Scenes.Generate());
        GameObject player = GameObject.Find("player");
        Assert.NotNull(player);

        // On a later floor the player and main UI are kept.
        GameObject.Find("exit").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Host.Frame();
        generator = GameObject.Find("_Generator");
        ui = GameObject.Find("_mainUI");
        Play.Generator.debug_reroll = true;
        for (int i = 0; i < 1000 && GameObject.Find("_Generator") == generator; i++) Host.Frame();
        Assert.NotSame(generator, GameObject.Find("_Generator"));
        Assert.Same(player, GameObject.Find("player"));
        Assert.Same(ui, GameObject.Find("_mainUI"));
        Assert.True(Scenes.Generate());
    }

    [Fact]
    public void ClassChoicePicksAnElementalAndRemovesTheSelectionCanvas()
    {
        Play.Level1();
        Player player = Play.Player;
        Assert.Equal("null", player.startchoice._classname);
        // Choice 4 is outside 1 to 3 and leaves the class name "null". Choices 1, 2 and 3 map to
        // the Fire, Water and Air Elementals, in that order.
        player.selectionformenu(4);
        Assert.Equal("null", player.startchoice._classname);
        string[] names = { "Fire Elemental", "Water Elemental", "Air Elemental" };
        for (int choice = 1; choice <= 3; choice++)
        {
            player.selectionformenu(choice);
            Assert.Equal(names[choice - 1], player.startchoice._classname);
        }
        // One frame later the selection object's Canvas component is gone, while the object itself
        // can still be found.
        Host.Frame();
        Assert.Null(GameObject.Find("selection").GetComponent<Canvas>());
    }

    [Fact]
    public void AnEnemyContactHurtsThePlayer()
    {
        Play.Level1();
        simplesearch enemy = Play.Enemy();
        Player player = Play.Player;
        // Up to ten contacts are made; the loop stops at the first one that lowers hp from its
        // starting value of 1.
        for (int i = 0; i < 10 && player.startchoice.hp == 1; i++) Play.Hit(player, enemy);
        float lost = 1 - player.startchoice.hp;
        // The hp lost must be above zero and at most maxdamage × armor.
        Assert.InRange(lost, 0.000001f, enemy.this_ai.maxdamage * player.startchoice.armor);
        // The heart sprite index follows the hp lost: 0.2 gives 0, 0.4 gives 1 and 0.6 gives 2.
        int heart = lost <= 0.25f ? 0 : lost <= 0.5f ? 1 : 2;
        Assert.Same(player.heartsprites[heart], GameObject.Find("ui_health").GetComponent<Image>().sprite);
        Host.Frame();
        // One frame after the hit the hat is red and player.hp copies startchoice.hp; 30 frames
        // later the hat is green again.
        Assert.Equal(Color.red, player.hat.color);
        Assert.Equal(player.startchoice.hp, player.hp);
        Play.Frames(30);
        Assert.Equal(Color.green, player.hat.color);
    }

    [Fact]
    public void XpRaisesTheLevelAtTheCap()
    {
        Play.Level1();
        Player player = Play.Player;
        // 60 xp stays under the cap: the level is still 0 and the bar shows 60.
        player.receivexp(60);
        Assert.Equal(0, player.startchoice.lvl);
        Assert.Equal(60, player.xpbar.value);
        player.startchoice.hp = 0.5f;
        // The second 60 makes 120 in total. The player reaches level 1 with 20 xp left over, and
        // both the cap and the bar's maximum become 200. Each receivexp call counts as a kill, so
        // killcount is 2. The hp set to 0.5 is filled up to the new maximum of 1.25. The mana
        // slider's maximum is also 1.25, and the health image shows heart 0.
        player.receivexp(60);
        Player.player_class stats = player.startchoice;
        Assert.Equal(2, stats.killcount);
        Assert.Equal(1, stats.lvl);
        Assert.Equal("1", player.lvl.text);
        Assert.Equal(20, stats.xp);
        Assert.Equal(200, stats.xpcap);
        Assert.Equal(200, player.xpbar.maxValue);
        Assert.Equal(20, player.xpbar.value);
        Assert.Equal(1.25f, stats.maxhp);
        Assert.Equal(1.25f, stats.hp);
        Assert.Equal(1.25f, player.mana.maxValue);
        Assert.Same(player.heartsprites[0], player.health.sprite);
    }

    [Fact]
    public void ACastSpendsManaThatRefillsAfterTheCooldown()
    {
        Play.Level1();
        Player player = Play.Player;
        // cast(0.3) returns 1 for a cast made and takes 0.3 off a full bar of 1, leaving 0.7,
        // which the mana slider shows.
        Assert.Equal(1, player.cast(0.3f));
        Assert.Equal(0.7f, player.startchoice.mana, 5);
        Assert.Equal(player.startchoice.mana, player.mana.value);
        // After 50 frames mana is still 0.7; only by 150 frames in all has it refilled past 0.75.
        Play.Frames(50);
        Assert.Equal(0.7f, player.startchoice.mana, 5);
        Play.Frames(100);
        Assert.True(player.startchoice.mana > 0.75f);
        Assert.Equal(player.startchoice.mana, player.mana.value);
    }

    [Fact]
    public void MouseInputCastsTheSelectedSpellAtTheCursor()
    {
        Play.Level1();
        SpellControl spells = Play.Spells;
        Player player = Play.Player;
        // Aim(30, 30) puts the camera over (30,30) and the mouse at the screen's centre, so the
        // click targets world point (30,30).
        Play.Aim(30, 30);
        Play.Click();
        GameObject bolt = GameObject.Find("Firebolt");
        // pslog[0] is the Firebolt. It leaves from the caster's position, and it costs 0.1 mana (1
        // → 0.9).
        Assert.Same(spells.pslog[0], bolt.GetComponent<Projectile>().ps);
        Assert.Equal(new Vector2(30, 30), bolt.GetComponent<Projectile>().target);
        Assert.Equal(spells.transform.position, bolt.transform.position);
        Assert.Equal(0.9f, player.startchoice.mana, 5);

        // Rolling to a type-2 spell gives an object named after the spell with an Emitter; type 4
        // gives "WaterSpout" with a Fluid. Mana is set back to 1 before each click, so the cost
        // cannot block the shot.
        SpellControl.player_spell stream = Play.Roll(s => s.type == 2);
        player.startchoice.mana = 1;
        Play.Click();
        Assert.NotNull(GameObject.Find(stream.name).GetComponent<Emitter>());
        Play.Roll(s => s.type == 4);
        player.startchoice.mana = 1;
        Play.Click();
        Assert.NotNull(GameObject.Find("WaterSpout").GetComponent<Fluid>());
        // The spell is built in place around the lightbeam object, and the click leaves a copy
        // named lightbeam(Clone).
        spells.spell_selection = new SpellControl.player_spell("Rune", 0.1f, 1, 1, GameObject.Find("lightbeam"), 0, 3);
        Play.Click();
        Assert.NotNull(GameObject.Find("lightbeam(Clone)"));
    }

    [Fact]
    public void AProjectileFliesToItsTargetAndIsRemovedOnArrivalOrHit()
    {
        Play.Level1();
        simplesearch enemy = Play.Enemy();
        Vector3 caster = Play.Spells.transform.position;
        // The bolt is aimed one unit right of the caster. One frame moves it 0.1 in x, and after
        // eleven frames in all it has arrived and is gone.
        Play.Aim(caster.x + 1, caster.y);
        Play.Click();
        GameObject bolt = GameObject.Find("Firebolt");
        Host.Frame();
        Assert.Equal(caster.x + 0.1f, bolt.transform.position.x, 5);
        Play.Frames(10);
        Assert.Null(GameObject.Find("Firebolt"));

        Play.Click();
        float hp = enemy.hp;
        Play.Hit(GameObject.Find("Firebolt").transform, enemy);
        // A Firebolt hit takes 0.15 × the enemy's armor off its hp, and the bolt is removed one
        // frame after the hit.
        Assert.Equal(hp - 0.15f * enemy.this_ai.armor, enemy.hp, 5);
        Host.Frame();
        Assert.Null(GameObject.Find("Firebolt"));

        Play.Click();
        // x0y0 is a wall tile, as the water test uses it, and hitting it also removes the bolt.
        Play.Hit(GameObject.Find("Firebolt").transform, GameObject.Find("x0y0").transform);
        Host.Frame();
        Assert.Null(GameObject.Find("Firebolt"));
    }

    [Fact]
    public void CellWaterShadesDrainsRefillsAndHandsOver()
    {
        Play.Level1(1);
        Vector3 at = GameObject.Find("player").transform.position;
        Cell cell = Play.Tile(at.x, at.y), left = Play.Tile(at.x - 1, at.y), right = Play.Tile(at.x + 1, at.y);
        SpriteRenderer sr = cell.GetComponent<SpriteRenderer>();
        cell.waterlvl = 100;
        // With waterlvl 100, updatecell(true) shades the tile Color32(100, 100, 255): red and
        // green follow the level. updatecell(false) then adds 5, to 105, and shades the tile
        // again.
        cell.updatecell(true);
        Assert.Equal((Color)new Color32(100, 100, 255, 255), sr.color);
        cell.updatecell(false);
        Assert.Equal(105, cell.waterlvl);
        Assert.Equal((Color)new Color32(105, 105, 255, 255), sr.color);

        // With the cell dry and both side neighbours at 50, updatecell(true) leaves the cell at 5.
        // Exactly one neighbour is shaded at 50, and the XOR checks that it is one side, not both.
        left.waterlvl = right.waterlvl = 50;
        cell.waterlvl = 0;
        cell.updatecell(true);
        Assert.Equal(5, cell.waterlvl);
        Color handed = new Color32(50, 50, 255, 255);
        Assert.True(left.GetComponent<SpriteRenderer>().color == handed ^ right.GetComponent<SpriteRenderer>().color == handed);

        // On a wall, updatecell(false) neither raises the water nor changes the colour.
        Cell wall = Play.Tile(0, 0);
        Color before = wall.GetComponent<SpriteRenderer>().color;
        wall.waterlvl = 100;
        wall.updatecell(false);
        Assert.Equal(100, wall.waterlvl);
        Assert.Equal(before, wall.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void AnEnemyTakesArmoredDamageAndChasesWhereItLastSawThePlayer()
    {
        Play.Level1();
        simplesearch enemy = Play.Enemy();
        SpawnManager.enemy stats = enemy.this_ai;
        Assert.Equal(stats.name, enemy.name.text);
        // The health slider's maximum is 1 − hpmax, and the enemy starts at that value.
        Assert.Equal(1 - stats.hpmax, enemy.health.maxValue);
        Assert.Equal(enemy.health.maxValue, enemy.hp);
        float hp = enemy.hp;
        // damage(10, 0) takes 10/100 × armor off hp, updates the slider and sets lastseenlocation
        // to the player's position.
        enemy.damage(10, 0);
        Assert.Equal(hp - 0.1f * stats.armor, enemy.hp, 5);
        Assert.Equal(enemy.hp, enemy.health.value);
        Assert.Equal((Vector2)Play.Player.transform.position, enemy.lastseenlocation);

        Vector3 from = enemy.transform.position;
        // With a target five units to the right, one frame moves the enemy speed × 0.02 in x and
        // nothing in y.
        enemy.lastseenlocation = new Vector2(from.x + 5, from.y);
        Host.Frame();
        Assert.Equal(from.x + stats.speed * 0.02f, enemy.transform.position.x, 4);
        Assert.Equal(from.y, enemy.transform.position.y, 4);
    }

    [Fact]
    public void SpawningCopiesTheTemplatesUpToEachTypesCount()
    {
        Play.Level1(1);
        SpawnManager sm = Play.Generator.sm;
        // 300 calls at (5,6) fill every type's cap. The copies are named enemy_1, enemy_2 and so
        // on in folder order. Each is enabled and sits at (5,6,0), and its name label is parented
        // to the copy, while the template's label stays on the template.
        for (int i = 0; i < 300; i++) sm.spawnenemies(new Vector2(5, 6));
        Transform folder = sm.parent_folder.transform;
        int goblins = 0, golems = 0, bats = 0;
        for (int i = 0; i < folder.childCount; i++)
        {
            GameObject copy = folder.GetChild(i).gameObject;
            simplesearch ai = copy.GetComponent<simplesearch>();
            Assert.Equal("enemy_" + (i + 1), copy.name);
            Assert.True(ai.enabled);
            Assert.Equal(new Vector3(5, 6, 0), copy.transform.position);
            Assert.Equal(ai.this_ai.name, ai.name.text);
            Assert.Same(ai.this_ai.pref.GetComponent<simplesearch>().name.transform.parent, ai.this_ai.pref.transform);
            Assert.Same(ai.name.transform.parent, copy.transform);
            if (ai.this_ai.name == "Goblin") goblins++;
            if (ai.this_ai.name == "Stone Golem") golems++;
            if (ai.this_ai.name == "Cave Bat") bats++;
        }
        // Floor 1 caps are 4 goblins, 1 stone golem and 50 cave bats. The cave_bat template itself
        // stays disabled.
        Assert.Equal((4, 1, 50), (goblins, golems, bats));
        Assert.False(GameObject.Find("cave_bat").GetComponent<simplesearch>().enabled);
    }

    [Fact]
    public void MovementAxesMoveThePlayerEachPhysicsStep()
    {
        Play.Level1();
        Transform player = GameObject.Find("player").transform;
        Vector3 from = player.position;
        // The axes are set to full right and full down. After two frames the player has moved 1.8
        // × 0.02 = 0.036 on each axis, and the aura sits on the player.
        Input.SetAxisRaw("Horizontal", 1);
        Input.SetAxisRaw("Vertical", -1);
        Play.Frames(2);
        Assert.Equal(from.x + 1.8f * 0.02f, player.position.x, 5);
        Assert.Equal(from.y - 1.8f * 0.02f, player.position.y, 5);
        Assert.Equal(player.position, GameObject.Find("aura").transform.position);
    }

    [Fact]
    public void TheArmTurnsTowardTheCursorFrom0To360()
    {
        Play.Level1();
        Transform player = GameObject.Find("player").transform;
        Vector3 at = player.position;
        // With the cursor straight above, the player's rotation has the z of a 90° turn about
        // forward. With the cursor straight below it must be the 270° quaternion (z ≈ 0.707, w ≈
        // −0.707), not the −90° one (z ≈ −0.707, w ≈ 0.707). So the angle is kept within 0 to 360.
        Play.Aim(at.x, at.y + 5);
        Host.Frame();
        Assert.Equal(Quaternion.AngleAxis(90, Vector3.forward).z, player.rotation.z, 4);
        Play.Aim(at.x, at.y - 5);
        Host.Frame();
        Quaternion down = Quaternion.AngleAxis(270, Vector3.forward);
        Assert.Equal(down.z, player.rotation.z, 4);
        Assert.Equal(down.w, player.rotation.w, 4);
    }

    [Fact]
    public void TheCameraZoomsWithTheWheelAndDragsFromThePressPoint()
    {
        Play.Level1();
        Camera cam = Camera.main;
        CameraDrag drag = cam.GetComponent<CameraDrag>();
        // A wheel delta of −5 over two frames gives orthographic size 35, and a delta of −100
        // brings camerazoom down to 1.
        Input.mouseScrollDelta = new Vector2(0, -5);
        Play.Frames(2);
        Assert.Equal(35, cam.orthographicSize);
        Input.mouseScrollDelta = new Vector2(0, -100);
        Host.Frame();
        Assert.Equal(1, drag.camerazoom);

        Vector3 from = cam.transform.position;
        // The button is pressed at (100,100) and the mouse then moves by (960, 540) pixels. After
        // two frames the camera is 0.5 further along in both x and y.
        Input.mousePosition = new Vector3(100, 100, 0);
        Input.PressMouseButton(0);
        Host.Frame();
        Input.mousePosition = new Vector3(1060, 640, 0);
        Play.Frames(2);
        Assert.Equal(from.x + 0.5f, cam.transform.position.x, 4);
        Assert.Equal(from.y + 0.5f, cam.transform.position.y, 4);
    }

    [Fact]
    public void TheDebugLightFollowsTheCursorKeepingItsDepth()
    {
        Play.Level1();
        GameObject light = GameObject.Find("torchlight");
        light.AddComponent<DebugLight>();
        // x and y follow the cursor, while the light keeps its depth of 4.
        light.transform.position = new Vector3(0, 0, 4);
        Play.Aim(12, 34);
        Host.Frame();
        Assert.Equal(new Vector3(12, 34, 4), light.transform.position);
    }

    [Fact]
    public void TheExitLoadsTheNextFloorWithThePlayerAndUI()
    {
        Scenes.Start(7);
        Assert.True(Scenes.Generate());
        GameObject player = GameObject.Find("player"), ui = GameObject.Find("_mainUI");
        Vector3 from = player.transform.position;
        // On floor 2 the same player and main UI are kept, and the player ends up somewhere else.
        // The light time is 0.5, the floor text reads "Floor 2", and pslog[0] fires the object
        // found as "firebolt".
        GameObject.Find("exit").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Host.Frame();
        WorldGenerator wg = Play.Generator;
        Assert.Equal(2, wg.level);
        Assert.Same(player, GameObject.Find("player"));
        Assert.Same(ui, GameObject.Find("_mainUI"));
        Host.Frame();
        for (int i = 0; i < 300; i++) wg.sm.spawnenemies(new Vector2(5, 6));
        // On floor 2 the caps sum to 15 + 3 + 40 = 58 enemies over 300 calls.
        Assert.Equal(15 + 3 + 40, wg.sm.parent_folder.transform.childCount);
        Assert.True(Scenes.Generate());
        Assert.NotEqual(from, player.transform.position);
        Assert.Same(GameObject.Find("firebolt"), Play.Spells.pslog[0].proj);
        Assert.Equal(0.5f, Play.Generator.lc.time);
        Assert.Equal("Floor 2", GameObject.Find("floor").GetComponent<Text>().text);
    }

    [Fact]
    public void DestroyingTheBossStopsTimeAndShowsTheEndScreen()
    {
        Play.Level1();
        GameObject boss = GameObject.Find("stone_golem");
        // One frame starts demoend on the boss. Destroying the boss then sets Time.timeScale to 0
        // and enables the demoend_ui canvas.
        boss.AddComponent<demoend>();
        Host.Frame();
        UnityEngine.Object.Destroy(boss);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.Find("demoend_ui").GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void SpriteMeshBuildsAQuadForPartOfTheSprite()
    {
        var mesh = new SpriteMesh();
        // A null renderer, a renderer with no sprite and a sprite with no texture each give null.
        Assert.Null(mesh.Get(null, Vector2.one, Vector2.zero, Vector2.one));
        SpriteRenderer sr = new GameObject("sprite").AddComponent<SpriteRenderer>();
        Assert.Null(mesh.Get(sr, Vector2.one, Vector2.zero, Vector2.one));
        sr.sprite = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero, 100);
        Assert.Null(mesh.Get(sr, Vector2.one, Vector2.zero, Vector2.one));

        // The sprite uses a 256×128 texture with a 64×64 rect at (64,32). Taking (0.5,0) to (1,1)
        // of the rect, uv[0] is (64 + 0.5·64)/256 = 0.375 by 32/128 = 0.25, and uv[2] is 128/256 =
        // 0.5 by 96/128 = 0.75.
        sr.sprite = Sprite.Create(new Texture2D(256, 128), new Rect(64, 32, 64, 64), new Vector2(0.5f, 0.5f), 100);
        Mesh quad = mesh.Get(sr, new Vector2(2, 2), new Vector2(0.5f, 0), new Vector2(1, 1));
        // The quad is two triangles that share the diagonal from vertex 0 to vertex 2.
        Assert.Equal(new[] { 0, 1, 2, 2, 3, 0 }, quad.triangles);
        Assert.Equal(new Vector3(0.64f, 0.64f, 0), quad.vertices[2]);
        Assert.Equal(new Vector3(-0.64f, -0.64f, 0), quad.vertices[0]);
        Assert.Equal(new Vector2(0.375f, 0.25f), quad.uv[0]);
        Assert.Equal(new Vector2(0.5f, 0.75f), quad.uv[2]);
    }

    [Fact]
    public void LayerIdCollapsesNegativesToMinusOne()
    {
        // layerID 5 stays 5; any negative value, such as −7, becomes −1.
        Assert.Equal(5, new LayerEventSetting { layerID = 5 }.GetLayerID());
        Assert.Equal(-1, new LayerEventSetting { layerID = -7 }.GetLayerID());
    }
}
