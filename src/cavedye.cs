/*
 * Flood-fills the open cave from the spawn cell, one ring per frame. Each dye lives for a single
 * Update. In it the dye paints its white 4-neighbors magenta and attaches a new dye to each, then
 * adds its counts to the generator's totals. It also marks corridor cells and seeds room
 * declaration, rolls for enemy and trader spawns, and then removes itself. The generator's
 * active_dyes rises in each dye's Start and falls in checkneighbors, so it reaches zero when the
 * flood stops.
 */
using UnityEngine;

public class cavedye : MonoBehaviour
{
    public Color dyeclr;
    public WorldGenerator mstr;
    public int infected_cell_count;
    public int wall_cell_count;
    public Vector2 spos;
    public cavedye self;
    Vector3 fix;

    void Start()
    {
        // grabvars runs first so spos holds this cell's coordinates before Update runs.
        grabvars();
        mstr = GameObject.Find("_Generator").GetComponent<WorldGenerator>();
        mstr.active_dyes++;
    }

    // Update is called once per frame
    void Update()
    {
        checkneighbors();
        checkpathway();
        // Once more than 3500 cells have been dyed in total, each further dyed cell is painted
        // orange.
        if (mstr.infected_cell_count > 3500)
        {
            GetComponent<SpriteRenderer>().color = new Color32(255, 115, 0, 255);
        }

        // Range(0, 1000) gives 0 to 999. An enemy spawn needs enemyroll 901 to 999 and shoproll
        // under 900: about 8.9% per dye while the total is between 100 and 3500. A trader needs
        // enemyroll 996 to 999 and shoproll under 500: 0.2% per dye while the total is under 500.
        // A trader roll also passes the enemy test once the total is above 100.
        int enemyroll = UnityEngine.Random.Range(0, 1000);
        int shoproll = UnityEngine.Random.Range(0, 1000);
        if (mstr.infected_cell_count > 100 && mstr.infected_cell_count < 3500 && enemyroll > 900 && shoproll < 900)
        {
            mstr.enemyspawnsnum++;
            mstr.sm.spawnenemies(spos);
        }

        if (mstr.infected_cell_count > 0 && mstr.infected_cell_count < 500 && enemyroll > 995 && shoproll < 500 && mstr.taken == false)
        {
            GetComponent<SpriteRenderer>().color = new Color32(153, 153, 0, 255);
            mstr.taken = true;
            mstr.traderstatus.text = "Trader Spawned";
            gameObject.AddComponent<StoreManager>();
        }
        // Destroy takes effect at the end of the frame, so the code after the Destroy(self) in
        // checkneighbors still runs.
        Destroy(this);

    }

    void checkneighbors()
    {
        infected_cell_count = 0;
        wall_cell_count = 0;
        checkcell(spos.x + 1, spos.y, 1);
        checkcell(spos.x - 1, spos.y, 1);
        checkcell(spos.x, spos.y + 1, 1);
        checkcell(spos.x, spos.y - 1, 1);
        mstr.infected_cell_count = mstr.infected_cell_count + infected_cell_count;
        mstr.null_cell_count = mstr.null_cell_count + wall_cell_count;
        mstr.active_dyes--;
        Destroy(self);
    }

    /// <summary>
    /// cellsolid is true for black (wall) cells, so a cell walled left and right but open above and
    /// below (or the reverse) is a corridor and marks a room boundary.
    /// </summary>
    void checkpathway()
    {
        bool left = cellsolid(spos.x - 1, spos.y);
        bool right = cellsolid(spos.x + 1, spos.y);
        bool up = cellsolid(spos.x, spos.y + 1);
        bool down = cellsolid(spos.x, spos.y - 1);
        if (left == true)
        {
            if (right == true)
            {
                if (up == false && down == false)
                {
                    GetComponent<SpriteRenderer>().color = Color.red;
                    injectroom(1);
                }
            }
        }
        if (left == false && right == false)
        {
            if (up == true)
            {
                if (down == true)
                {
                    GetComponent<SpriteRenderer>().color = Color.red;
                    injectroom(2);
                }
            }
        }
    }

    void checkcell(float x, float y, int path)
    {
        // This exit test comes before the bounds and color checks. Any dye whose neighbor
        // coordinates equal exitpos sets exitfound, whether that cell is open or wall.
        if (x == mstr.exitpos.x && y == mstr.exitpos.y)
        { mstr.exitfound = true; }

        if (path == 1)
        {
            if (x < 0 || y < 0 || x >= 79 || y >= 79) { return; }
            GameObject check = GameObject.Find("x" + x.ToString() + "y" + y.ToString());
            if (check.GetComponent<SpriteRenderer>().color == Color.white)
            {
                infected_cell_count++;
                check.GetComponent<SpriteRenderer>().color = Color.magenta;
                check.gameObject.AddComponent<cavedye>();

            }
            else if (check.GetComponent<SpriteRenderer>().color == Color.black)
            {
                wall_cell_count++;
            }
        }
    }

    bool cellsolid(float x, float y)
    {
        GameObject check = GameObject.Find("x" + x.ToString() + "y" + y.ToString());
        if (check.GetComponent<SpriteRenderer>().color == Color.black)
        {
            return true;
        }
        else { return false; }
    }

    void grabvars()
    {
        self = GetComponent<cavedye>();
        // The cell's world position is read as its grid coordinates.
        spos = transform.position;

    }

    /// <summary>
    /// Example: a red cell at (10,5) walled at (9,5) and (11,5) uses dir 1 and declares rooms at
    /// (10,6) and (10,4).
    /// </summary>
    void injectroom(int dir)
    {
        if (dir == 1)
        {
            GameObject top = GameObject.Find("x" + spos.x.ToString() + "y" + (spos.y + 1).ToString());
            top.AddComponent<roomdeclare>();
            GameObject bottom = GameObject.Find("x" + spos.x.ToString() + "y" + (spos.y - 1).ToString());
            bottom.AddComponent<roomdeclare>();
        }
        if (dir == 2)
        {
            GameObject right = GameObject.Find("x" + (spos.x + 1).ToString() + "y" + spos.y.ToString());
            right.AddComponent<roomdeclare>();
            GameObject left = GameObject.Find("x" + (spos.x - 1).ToString() + "y" + spos.y.ToString());
            left.AddComponent<roomdeclare>();
        }
    }

}
