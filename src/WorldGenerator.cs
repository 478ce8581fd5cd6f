/*
 * Builds a cave level on a grid of named cell sprites, where a cell's color holds its state: black
 * is wall, white is open floor, and other colors mark dyed, corridor, room or edge cells.
 * generatepathway carves random white blobs and runs neighbor-count smoothing passes. It then
 * picks the spawn and exit cells, adds colliders to the walls and drops a cavedye on the spawn
 * cell. Update waits for that dye flood fill to finish and then either rebuilds the grid through
 * gg.destroygrid or calls removerem. removerem fills unreached floor, tallies rooms, hands off to
 * TileAssignment and marks wall edges. Cells are looked up by the name x{col}y{row}.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System;

public class WorldGenerator : MonoBehaviour
{
    /// <summary>
    /// Count of live cavedye components. generatepathway sets it to 0 before seeding the first dye.
    /// Each dye adds one when it starts and subtracts one after spreading, so the count returns to
    /// 0 when the flood stops. Update then resets it to 500 so the finished check does not fire
    /// again.
    /// </summary>
    public int active_dyes = 500;
    /// <summary>
    /// Floor number. On floor 1 the player is instantiated here and destroyed on a reroll; on
    /// higher floors the existing player is moved and its spells rerolled. Higher floors also lower
    /// lc.time further and raise the torch odds in lightroll.
    /// </summary>
    public int level = 1;


    public Text floordisplay;
    public Canvas debug_ui;
    public Text roomc;
    public Text roomc1;
    public Text roomc2;
    public Text roomc3;
    public Text roomc4;
    public Text traderstatus;
    public Text enemyspawns;
    public Text scenespawns;
    /// <summary>
    /// Raised by cavedye once per enemy spawn call and shown on the debug text.
    /// </summary>
    public int enemyspawnsnum;
    public int scenespawnsnum;
    public Text cellc;
    public Text status;
    public Slider prog;
    public GameObject ml;
    public GenerateGrid gg;
    public TileAssignment ta;
    public SpawnManager sm;
    public GridToQuadrant gtq;
    /// <summary>
    /// complexity is the number of random points carved in the noise stage, and searchdist is the
    /// arm length of the plus shape carved around each point. deleted_cells and created_cells tally
    /// every change the neighbor rule makes.
    /// </summary>
    [Space(10)]
    public int complexity;
    public int searchdist;
    public int deleted_cells;
    public int created_cells;
    /// <summary>
    /// Neighbor rule thresholds, counted over the eight cells around a cell. At or below
    /// tol_destroy black neighbors the cell becomes white, at or above tol_create it becomes black,
    /// and in between it keeps its color. tol_destroy is tested first, so it wins if the two ranges
    /// overlap.
    /// </summary>
    [Space(10)]
    public int tol_destroy;
    public int tol_create;
    /// <summary>
    /// max_smooth_attempts caps the smoothing passes; attempts counts the passes already run and is
    /// not reset by the code here.
    /// </summary>
    [Space(10)]
    public int max_smooth_attempts;
    public int attempts;
    [Space(10)]
    private int rs;
    /// <summary>
    /// spawnpos and exitpos hold grid coordinates as whole numbers, so their float ToString text
    /// matches the integer cell names (12f gives "12"). exitfound is set by any dye that checks the
    /// exit coordinates.
    /// </summary>
    [Space(10)]
    public Vector2 spawnpos;
    public Vector2 exitpos;
    public GameObject player;
    public GameObject exit;
    public bool exitfound;
    /// <summary>
    /// Running total of cells dyed from the spawn. It must reach gg.h * 10 for the map to be kept,
    /// e.g. 800 when gg.h is 80.
    /// </summary>
    [Space(20)]
    public int infected_cell_count;
    public bool debug_reroll;
    public int null_cell_count;
    public bool activate_dye;
    /// <summary>
    /// Frames left before Update may judge the dye result; generatepathway sets it to 100 through
    /// timer.
    /// </summary>
    [Space(50)]
    public int tmr;
    [Space(25)]
    public bool g1;
    public bool g2;
    public bool g3;
    public bool g4;
    /// <summary>
    /// Set by the first dye that places a trader; while it is true no other dye places one.
    /// </summary>
    public bool taken;
    public Vector2 shoppos;
    public int rooms;
    public int room1;
    public int room2;
    public int room3;
    public int room4;
    public FunkyCode.LightCycle lc;
    // Update is called once per frame
    void Update()
    {
        // Works as a two-phase wait. While tmr is above 0 it only counts down and refreshes the
        // debug text. Once tmr is 0, a dye run has been started and no dyes remain alive, it
        // decides once whether the carved cave is usable.
        if (activate_dye == true && active_dyes <= 0 && tmr <= 0)
        {
            status.text = "Deciding if spawnpoint is trapped.";
            cellc.text = "open_cells = " + infected_cell_count.ToString();
            roomc.text = "declared_room_count = " + rooms.ToString();
            enemyspawns.text = "EnemySpawnpoints = " + enemyspawnsnum.ToString();
            active_dyes = 500;
            activate_dye = false;
            Debug.Log("checking map size");
            // The map is rejected when the flood from the spawn reached fewer than gg.h * 10 cells
            // or never touched the exit coordinates. Otherwise removerem seals the cells the flood
            // missed.
            if (infected_cell_count < gg.h * 10 || exitfound == false)
            {
                infected_cell_count = 0;
                Debug.Log(infected_cell_count);
                Debug.Log("rerolling map");
                status.text = "Please Wait. Rerolling Map";
                // On floor 1 the player and main UI were made for this map, so they are destroyed
                // before the grid is rebuilt.
                if (level == 1)
                {
                    Destroy(GameObject.Find("_player"));
                    Destroy(GameObject.Find("_mainUI"));
                }
                gg.destroygrid();
            }
            else
            {
                status.text = "Removing enclosed areas";
                Debug.Log("deleting excess");
                removerem();
            }
        }
        else if (tmr > 0)
        {
            tmr--;
            roomc.text = "declared_room_count = " + rooms.ToString();
            cellc.text = "open_cells = " + infected_cell_count.ToString();
            enemyspawns.text = "EnemySpawnpoints = " + enemyspawnsnum.ToString();
            scenespawns.text = "EnemySpawnpoints = " + scenespawnsnum.ToString();
        }
    }
    /// <summary>
    /// Returns a value in 2 to w-3, or 2 to h-3 when vertical (Random.Range with ints excludes the
    /// upper bound), so widening by searchdist stays clear of the grid edge on the low side.
    /// Example: w = 80 gives 2 to 77.
    /// </summary>
    int randomint(bool vertical)
    {
        int width = gg.w - 2;
        int height = gg.h - 2;
        return UnityEngine.Random.Range(2, vertical ? height : width);
    }
    /// <summary>
    /// Starts a generation run: it resets the room count, builds the whole map synchronously, then
    /// shows the floor number on the object named floor. spawnpos is zeroed only after
    /// generatepathway has already used it to place the player and the first dye.
    /// </summary>
    public void start()
    {
        rooms = 0;
        Debug.Log("Starting generation ");
        Debug.Log("making road ");
        generatepathway();
        spawnpos.x = 0;
        spawnpos.y = 0;
        floordisplay = GameObject.Find("floor").GetComponent<Text>();
        floordisplay.text = "Floor " + level.ToString();
    }
    /// <summary>
    /// Runs the noise stage, then smoothing. Each of the complexity points is carved white with
    /// changecell, then one neighbor-rule pass covers rows 1 to gg.h-1 and columns 1 to gg.w-2. The
    /// pass recolors cells in place, so cells later in the scan see the results for earlier ones.
    /// </summary>
    void generatepathway()
    {
        Debug.Log("roadstart");
        for (int i = 0; i < complexity; i++)
        {
            Vector2 rndpos;
            rs = randomint(true);
            rndpos.y = rs;
            rs = randomint(false);
            rndpos.x = rs;
            changecell(rndpos);
        }

        for (int row = 1; row <= gg.h - 1; row++)
        {
            for (int col = 1; col <= (gg.w - 2); col++)
            {
                GameObject root = GameObject.Find("x" + col.ToString() + "y" + row.ToString());
                int numof_neighbors_black = 0;
                if (checkcell(col, row + 1, Color.black) == false) { numof_neighbors_black++; }
                if (checkcell(col - 1, row + 1, Color.black) == false) { numof_neighbors_black++; }
                if (checkcell(col + 1, row + 1, Color.black) == false) { numof_neighbors_black++; }
                if (checkcell(col, row - 1, Color.black) == false) { numof_neighbors_black++; }
                if (checkcell(col - 1, row - 1, Color.black) == false) { numof_neighbors_black++; }
                if (checkcell(col + 1, row - 1, Color.black) == false) { numof_neighbors_black++; }
                if (checkcell(col + 1, row, Color.black) == false) { numof_neighbors_black++; }
                if (checkcell(col - 1, row, Color.black) == false) { numof_neighbors_black++; }
                // Example with tol_destroy 3 and tol_create 5: a cell with 2 black neighbors turns
                // white, one with 6 turns black, and one with 4 keeps its color.
                if (numof_neighbors_black <= tol_destroy)
                {
                    root.GetComponent<SpriteRenderer>().color = Color.white;
                    deleted_cells++;
                }
                else if (numof_neighbors_black >= tol_create)
                {
                    root.GetComponent<SpriteRenderer>().color = Color.black;
                    created_cells++;
                }
            } // end of column loop
        } // end of row loop
          ////////////////end of noise stage. beginning of smoothing stage
        for (int i = 0; i <= max_smooth_attempts; i++)
        {
            smooth();
        }
        Debug.Log("Map Generated. picking spawn");
        // The spawn must be found here, because placing the player and seeding the dye both read
        // spawnpos.
        spawnpoint();
        Debug.Log("spawnpoint selected. spawning character");

        // Floor 1 creates the player and marks it with SceneStay; later floors reuse the object
        // named player and reroll its spells.
        if (level == 1)
        {
            GameObject _mch = Instantiate(player, spawnpos, Quaternion.identity);
            _mch.name = "_player";
            _mch.AddComponent<SceneStay>();
        }
        else
        {
            GameObject.Find("_spellcast").GetComponent<SpellControl>().rerollspells();
            GameObject.Find("player").transform.position = spawnpos;
        }
        // exitspawn scans from the opposite corner to spawnpoint, so the exit is the first clear
        // cell from the top-right.
        exitspawn();
        GameObject exitobj = Instantiate(exit, exitpos, Quaternion.identity);
        exitobj.name = "exit";
        Debug.Log("creating collisions");
        // Every black cell gets a box collider and a light collider that casts shadows from that
        // box, is flagged solid and is tagged wall. The lighting manager is then refreshed once
        // for all of them.
        for (int i = 0; i <= gg.h; i++)
        {
            for (int j = 0; j <= gg.w; j++)
            {
                GameObject cell = GameObject.Find("x" + j.ToString() + "y" + i.ToString());
                if (cell.GetComponent<SpriteRenderer>().color == Color.black)
                {
                    cell.gameObject.AddComponent<BoxCollider2D>();
                    cell.gameObject.AddComponent<FunkyCode.LightCollider2D>();
                    cell.GetComponent<FunkyCode.LightCollider2D>().shadowType = FunkyCode.LightCollider2D.ShadowType.Collider2D;
                    cell.GetComponent<FunkyCode.LightCollider2D>().enabled = false;
                    cell.GetComponent<FunkyCode.LightCollider2D>().enabled = true;
                    cell.GetComponent<Cell>().solid = true;
                    cell.transform.tag = "wall";
                }
            }
        }
        FunkyCode.LightingManager2D.ForceUpdate();
        Debug.Log("injecting dye to determine cave size");
        // The dye placed on the spawn cell starts the flood fill that measures the cave reachable
        // from the spawn. infected_cell_count and active_dyes are zeroed first so the totals
        // reflect only this flood, and timer(100) holds Update off for 100 frames.
        GameObject dyecell = GameObject.Find("x" + spawnpos.x.ToString() + "y" + spawnpos.y.ToString());
        status.text = "Injecting Dye to determine cave size";
        infected_cell_count = 0;
        active_dyes = 0;
        dyecell.gameObject.AddComponent<cavedye>();
        activate_dye = true;
        status.text = "Scanning Generation. Declaring Rooms.";
        timer(100);
    }
    /// <summary>
    /// Runs only after the flood was accepted. Any cell still white was never reached from the
    /// spawn, so it is filled black, leaving just the dyed cave open. Room colors are then counted
    /// and every cell is moved to z 5. After that TileAssignment.start runs and findwalledge marks
    /// black cells that border open space.
    /// </summary>
    void removerem()
    {
        for (int i = 1; i <= gg.h; i++)
        {
            for (int j = 1; j <= gg.w; j++)
            {
                GameObject cell = GameObject.Find("x" + j.ToString() + "y" + i.ToString());
                if (cell.GetComponent<SpriteRenderer>().color == Color.white)
                {
                    cell.GetComponent<SpriteRenderer>().color = Color.black;
                }
            }
        }
        status.text = "Fixing Tile z-axis. getting room sizes";
        Debug.Log("getting room sizes and assigning z = -5");
        for (int i = 1; i <= gg.h; i++)
        {
            for (int j = 1; j <= gg.w; j++)
            {
                GameObject cell = GameObject.Find("x" + j.ToString() + "y" + i.ToString());
                // Cells painted cyan, blue, green or yellow are tallied into room1 to room4. The
                // counts add to any earlier values, since they are not cleared here.
                if (cell.GetComponent<SpriteRenderer>().color == Color.cyan)
                {
                    room1++;
                }
                else if (cell.GetComponent<SpriteRenderer>().color == Color.blue)
                {
                    room2++;
                }
                else if (cell.GetComponent<SpriteRenderer>().color == Color.green)
                {
                    room3++;
                }
                else if (cell.GetComponent<SpriteRenderer>().color == Color.yellow)
                {
                    room4++;
                }
                Vector3 tpos = cell.transform.position;
                tpos.z = 5.0f;
                cell.transform.position = tpos;
            }
        }

        roomc1.text = "room_1_cell_count = " + room1.ToString();
        roomc2.text = "room_2_cell_count = " + room2.ToString();
        roomc3.text = "room_3_cell_count = " + room3.ToString();
        roomc4.text = "room_4_cell_count = " + room4.ToString();
        status.text = "Assigning Tiles to rooms";
        GetComponent<TileAssignment>().start();
        findwalledge();
        // With debug_reroll set, the finished map is discarded and rebuilt, and lc.time goes back
        // to 0.25.
        if (debug_reroll == true)
        {
            status.text = "Debug_Reroll Enabled. Regenerating";
            lc.time = .25f;
            if (level == 1)
            {
                Destroy(GameObject.Find("_player"));
                Destroy(GameObject.Find("_mainUI"));
            }
            gg.destroygrid();
        }
        else
        {
            status.text = "Dimming lights";
            // Lowers lc.time by 0.25 per floor, e.g. floor 3 takes 0.75 off.
            for (int i = 0; i < level; i++)
            {
                lc.time -= .25f;
            }

        // The camera switch and hiding the debug UI happen only in this non-reroll branch.
        status.text = "Attaching Camera to Player";
        CameraDrag c = Camera.main.GetComponent<CameraDrag>();
        c.followplayer = true;
        c.mousedrag = false;
        debug_ui.enabled = false;
        }
    }

    /// <summary>
    /// Carves a plus shape: the point and up to searchdist cells in each of the four directions
    /// turn white, clipped to columns 1 to gg.w-1 and rows 1 to gg.h-1. Example: searchdist 4 at
    /// (10,20) clears columns 6 to 14 on row 20 and rows 16 to 24 in column 10. The 3x3 block after
    /// the loop is not bounds-checked; randomint keeps points two or more cells from the low edges
    /// and below gg.w-2 and gg.h-2, so it stays on the grid.
    /// </summary>
    void changecell(Vector2 pos)
    {
        GameObject root = GameObject.Find("x" + pos.x.ToString() + "y" + pos.y.ToString());
        root.GetComponent<SpriteRenderer>().color = Color.white;
        for (int j = 0; j <= searchdist; j++)
        {
            if (pos.x + j <= gg.w - 1) { widencell(pos.x + j, pos.y); }
            if (pos.x - j >= 1) { widencell(pos.x - j, pos.y); }
            if (pos.y + j <= gg.h - 1) { widencell(pos.x, pos.y + j); }
            if (pos.y - j >= 1) { widencell(pos.x, pos.y - j); }
        }
        widencell(pos.x - 1, pos.y);
        widencell(pos.x + 1, pos.y);
        widencell(pos.x + 1, pos.y - 1);
        widencell(pos.x - 1, pos.y - 1);
        widencell(pos.x, pos.y - 1);
        widencell(pos.x + 1, pos.y + 1);
        widencell(pos.x - 1, pos.y + 1);
        widencell(pos.x, pos.y + 1);
    }
    /// <summary>
    /// Takes floats because callers pass Vector2 components; whole-number floats print like ints,
    /// so the name matches.
    /// </summary>
    public void widencell(float x, float y)
    {
        GameObject branch = GameObject.Find("x" + x.ToString() + "y" + y.ToString());
        branch.GetComponent<SpriteRenderer>().color = Color.white;
    }

    /// <summary>
    /// Returns false only for an on-grid cell (0 to gg.w, 0 to gg.h) whose color equals trgt;
    /// off-grid positions and other colors return true. Callers count a neighbor as black when this
    /// returns false, so positions past the border count as open.
    /// </summary>
    bool checkcell(int x, int y, Color trgt)
    {
        if (x < 0 || y < 0 || x > (gg.w) || y > gg.h) { return true; }
        GameObject check = GameObject.Find("x" + x.ToString() + "y" + y.ToString());
        if (check.GetComponent<SpriteRenderer>().color != trgt)
        {
            return true;
        }
        else { return false; }
    }

    /// <summary>
    /// Returns false only for an on-grid cell that is neither trgt nor gray, which marks open
    /// space. Treating gray like black stops cells turned gray earlier in the same findwalledge
    /// scan from counting as open. Off-grid positions return true and count as closed.
    /// </summary>
    bool checkcellNOT(int x, int y, Color trgt)
    {
        if (x < 0 || y < 0 || x > gg.w || y > gg.h) return true;

        SpriteRenderer sr = GameObject.Find("x" + x.ToString() + "y" + y.ToString()).GetComponent<SpriteRenderer>();

        if (sr.color != trgt && sr.color != Color.gray) return false;

        return true;
    }

    /// <summary>
    /// One neighbor-rule pass over rows 1 to gg.h and columns 1 to gg.w, a wider range than the
    /// noise pass, again recoloring in place. It does nothing once attempts reaches
    /// max_smooth_attempts.
    /// </summary>
    void smooth()
    {
        if (attempts < max_smooth_attempts)
        {
            attempts++;
            for (int row = 1; row <= gg.h; row++)
            {
                for (int col = 1; col <= gg.w; col++)
                {
                    GameObject root = GameObject.Find("x" + col.ToString() + "y" + row.ToString());
                    int numof_neighbors_black = 0;
                    if (checkcell(col, row + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col - 1, row + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col + 1, row + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col, row - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col - 1, row - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col + 1, row - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col + 1, row, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col - 1, row, Color.black) == false) { numof_neighbors_black++; }
                    if (numof_neighbors_black <= tol_destroy)
                    {
                        root.GetComponent<SpriteRenderer>().color = Color.white;
                        deleted_cells++;
                    }
                    else if (numof_neighbors_black >= tol_create)
                    {
                        root.GetComponent<SpriteRenderer>().color = Color.black;
                        created_cells++;
                    }
                }
            }
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Turns gray each black cell with at least one open 4-neighbor and adds a lightroll to it.
    /// Example: a black cell with white to its right and black on the other three sides counts 1
    /// and becomes an edge.
    /// </summary>
    void findwalledge()
    {
        for (int row = 0; row <= gg.h; row++)
        {
            for (int col = 0; col <= gg.w; col++)
            {
                GameObject root = GameObject.Find("x" + col.ToString() + "y" + row.ToString());
                SpriteRenderer sr = root.GetComponent<SpriteRenderer>();
                if (sr.color == Color.black)
                {
                    int numof_neighbors_notblack = 0;
                    if (checkcellNOT(col, row + 1, Color.black) == false) { numof_neighbors_notblack++; }
                    if (checkcellNOT(col, row - 1, Color.black) == false) { numof_neighbors_notblack++; }
                    if (checkcellNOT(col + 1, row, Color.black) == false) { numof_neighbors_notblack++; }
                    if (checkcellNOT(col - 1, row, Color.black) == false) { numof_neighbors_notblack++; }
                    if (numof_neighbors_notblack > 0)
                    {
                        sr.color = Color.gray;
                        root.AddComponent<lightroll>();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Scans from the bottom row upward, left to right, for the first white cell with no black
    /// among its eight neighbors, and stores it in spawnpos. If no cell qualifies, spawnpos keeps
    /// its old value.
    /// </summary>
    void spawnpoint()
    {
        for (int row = 1; row <= (gg.h - 1); row++)
        {
            for (int col = 1; col <= (gg.w - 2); col++)
            {
                GameObject root = GameObject.Find("x" + col.ToString() + "y" + row.ToString());
                if (root.GetComponent<SpriteRenderer>().color == Color.white)
                {
                    int numof_neighbors_black = 0;
                    if (root.GetComponent<Cell>().quadrant == 3)
                    {
                        root.GetComponent<SpriteRenderer>().color = Color.white;
                    }
                    if (checkcell(col, row + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col - 1, row + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col + 1, row + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col, row - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col - 1, row - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col + 1, row - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col + 1, row, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(col - 1, row, Color.black) == false) { numof_neighbors_black++; }
                    if (numof_neighbors_black == 0)
                    {
                        Debug.Log("Spawn Point Set.");
                        spawnpos.x = col;
                        spawnpos.y = row;
                        return;
                    }
                }
            } // end of column loop
        } // end of row loop
    }
    /// <summary>
    /// Uses the same test as spawnpoint but scans from the top row downward and right to left,
    /// storing the first match in exitpos.
    /// </summary>
    void exitspawn()
    {
        for (int i = gg.h; i >= -1; --i)
        {
            for (int j = gg.w; j >= 0; --j)
            {
                GameObject cell = GameObject.Find("x" + j.ToString() + "y" + i.ToString());
                if (cell.GetComponent<SpriteRenderer>().color == Color.white)
                {
                    int numof_neighbors_black = 0;
                    if (cell.GetComponent<Cell>().quadrant == 3)
                    {
                        cell.GetComponent<SpriteRenderer>().color = Color.white;
                    }
                    if (checkcell(j, i + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(j - 1, i + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(j + 1, i + 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(j, i - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(j - 1, i - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(j + 1, i - 1, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(j + 1, i, Color.black) == false) { numof_neighbors_black++; }
                    if (checkcell(j - 1, i, Color.black) == false) { numof_neighbors_black++; }
                    if (numof_neighbors_black == 0)
                    {
                        Debug.Log("Spawn Point Set.");
                        exitpos.x = j;
                        exitpos.y = i;
                        return;
                    }
                }
            } // end of column loop
        } // end of row loop
    }
    /// <summary>
    /// Sets the frame countdown that Update consumes before judging the dye result.
    /// </summary>
    void timer(int ticks)
    {
        tmr = ticks;
    }
}
