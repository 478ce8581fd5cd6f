/*
 * Sorts the grid tiles into four quadrants around the centre column w/2 and the centre row h/2,
 * reparenting each tile under a1–a4 or brdr and counting quadrant sizes. It then starts world
 * generation through WorldGenerator on the same object. It must run after GenerateGrid has created
 * and named every tile, because each tile is looked up by its "x{i}y{j}" name.
 */
using UnityEngine;

public class GridToQuadrant : MonoBehaviour
{
    public GameObject a1;
    public GameObject a2;
    public GameObject a3;
    public GameObject a4;
    public GameObject brdr;
    /// <summary>
    /// Running totals that splitgrid adds to and never resets, so a second call would add to the
    /// first.
    /// </summary>
    public int quadrant1, quadrant2, quadrant3, quadrant4;

    public void splitgrid(int w, int h)
    {
        int quad1 = 0;
        int quad2 = 0;
        Debug.Log("Request received");
        for (int j = 0; j <= h; j++)
        {
            quad1++;
            if (quad1 == (h / 2) - 2)
            {
                quad1 = 0;
            }
            for (int i = 0; i <= w; i++)
            {
                quad2++;
                if (quad2 == (w / 2) - 2)
                {
                    quad2 = 0;
                }
                // w/2 and h/2 use integer division. With w = 10 and h = 6, columns 0–4 and 6–10
                // and rows 0–2 and 4–6 make four quadrants of 15 tiles each. With w = 11, the
                // right side gets columns 6–11, one more than the left.
                if (i > (w / 2) && j > (h / 2))
                {
                    GameObject tile = GameObject.Find("x" + i.ToString() + "y" + j.ToString());
                    tile.GetComponent<Cell>().quadrant = 1;
                    tile.transform.parent = a1.transform;
                    quadrant1 += 1;
                }
                if (i < (w / 2) && j > (h / 2))
                {
                    GameObject tile = GameObject.Find("x" + i.ToString() + "y" + j.ToString());
                    tile.GetComponent<Cell>().quadrant = 2;
                    tile.transform.parent = a2.transform;
                    quadrant2 += 1;
                }
                if (i < (w / 2) && j < (h / 2))
                {
                    GameObject tile = GameObject.Find("x" + i.ToString() + "y" + j.ToString());
                    tile.GetComponent<Cell>().quadrant = 3;
                    tile.transform.parent = a3.transform;
                    quadrant3 += 1;
                }
                if (i > (w / 2) && j < (h / 2))
                {
                    GameObject tile = GameObject.Find("x" + i.ToString() + "y" + j.ToString());
                    tile.GetComponent<Cell>().quadrant = 4;
                    tile.transform.parent = a4.transform;
                    quadrant4 += 1;
                }
                // The border is the centre line, column w/2 and row h/2, that no quadrant takes.
                if (i == (w / 2) || j == (h / 2)){
                    GameObject tile = GameObject.Find("x" + i.ToString() + "y" + j.ToString());
                    tile.GetComponent<SpriteRenderer>().color = Color.black;
                    // Border tiles keep whatever quadrant value their Cell already had.
                    tile.transform.parent = brdr.transform;
                }
            }
        }
        Debug.Log("Starting generation");
        // Generation starts here, after every tile has its parent and quadrant.
        GetComponent<WorldGenerator>().start();

    }
}
