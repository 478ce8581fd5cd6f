/*
 * Swaps placeholder colours on generated grid cells for room sprites. Start copies the grid width
 * and height from GenerateGrid. A later call to start (lowercase, separate from Unity's Start)
 * visits every cell by its "x{x}y{y}" name. It maps each of six colours to room_1 through room_6
 * and resets the cell's colour to white. Cells matching none of the six keep their sprite and
 * colour.
 */
using UnityEngine;

public class TileAssignment : MonoBehaviour
{
    public Sprite room_1;
    public Sprite room_2;
    public Sprite room_3;
    public Sprite room_4;
    public Sprite room_5;
    public Sprite room_6;

    public bool beginassignment;
    public bool locky;

    public int i;
    public int i2;

    public Vector2 grid;
    
    // Start is called before the first frame update
    void Start()
    {
        locky = false;
        // If start is called before this runs, grid is still (0, 0) and its loops visit no cells.
        grid.x = GetComponent<GenerateGrid>().w;
        grid.y = GetComponent<GenerateGrid>().h;
        beginassignment = false;
    }

    public void start()
    {
        beginassignment = true;

        // Rows form the outer loop. With w 3 and h 2, the order is x0y0, x1y0, x2y0, x0y1, x1y1,
        // x2y1. Each of these names must exist, or Find returns null and GetComponent throws.
        for (int y = 0; y < grid.y; y++)
        {
            for (int x = 0; x < grid.x; x++)
            {
                GameObject tempgrid = GameObject.Find("x" + x + "y" + y);
                // Each match sets the colour to white, which none of the later tests look for. So
                // a cell gets at most one room sprite per pass.
                if(tempgrid.GetComponent<SpriteRenderer>().color == Color.cyan)
                {
                    tempgrid.GetComponent<SpriteRenderer>().color =Color.white;
                    tempgrid.GetComponent<SpriteRenderer>().sprite = room_1;
                }
                if (tempgrid.GetComponent<SpriteRenderer>().color == Color.blue)
                {
                    tempgrid.GetComponent<SpriteRenderer>().color = Color.white;
                    tempgrid.GetComponent<SpriteRenderer>().sprite = room_2;
                }
                if (tempgrid.GetComponent<SpriteRenderer>().color == Color.green)
                {
                    tempgrid.GetComponent<SpriteRenderer>().color = Color.white;
                    tempgrid.GetComponent<SpriteRenderer>().sprite = room_3;
                }
                if (tempgrid.GetComponent<SpriteRenderer>().color == Color.yellow)
                {
                    tempgrid.GetComponent<SpriteRenderer>().color = Color.white;
                    tempgrid.GetComponent<SpriteRenderer>().sprite = room_4;
                }
                if (tempgrid.GetComponent<SpriteRenderer>().color == Color.magenta)
                {
                    tempgrid.GetComponent<SpriteRenderer>().color = Color.white;
                    tempgrid.GetComponent<SpriteRenderer>().sprite = room_5;
                }
                if (tempgrid.GetComponent<SpriteRenderer>().color == Color.red)
                {
                    tempgrid.GetComponent<SpriteRenderer>().color = Color.white;
                    tempgrid.GetComponent<SpriteRenderer>().sprite = room_6;
                }
            }
        }
    }
    public void startwall()
    {
    }
}
