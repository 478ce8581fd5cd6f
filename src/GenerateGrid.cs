/*
 * Builds the tile grid at start by cloning cube1 at each whole-number position. Each clone is
 * named "x{column}y{row}" so other scripts can find it with GameObject.Find. The finished grid is
 * then handed to GridToQuadrant on the same object. destroygrid rebuilds everything by reloading
 * the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GenerateGrid : MonoBehaviour
{
    private int row;
    private int column;

    public int w;
    public int h;
    public GameObject cube1;
    public GameObject parent;
    public Vector2 pos;
    public int cellcount;

    // Start is called before the first frame update
    void Start()
    {
        cellcount = 0;
        generategrid();
        Debug.Log("generated " + cellcount.ToString() + " cells");
    }

    // Update is called once per frame
    void Update()
    {
    } 

    void generategrid()
    {
        // Both bounds are inclusive, so w = 10 and h = 6 give 11 × 7 = 77 cells.
        for (row = 0; row <= h; row++)
        {
            pos.y = row;
            for (column = 0; column <= w; column++)
            {
                pos.x = column;
                cube1.name = "x" + column.ToString() + "y" + row.ToString();
                GameObject newobj = Instantiate(cube1, pos, Quaternion.identity);
                newobj.name = cube1.name;
                newobj.transform.SetParent(parent.transform);
                newobj.GetComponent<SpriteRenderer>().color = Color.black;
                cellcount += 1;                
            }
        }
        GetComponent<GridToQuadrant>().splitgrid(w, h);
    }

    public void destroygrid(){
        Debug.ClearDeveloperConsole();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

}
