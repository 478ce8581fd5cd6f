/*
 * A grid tile whose water level is shown as a tint, from white at 255 to pure blue at 0. When
 * updatecell finds a non-wall tile at level 0, it passes water to its left or right neighbour,
 * found by the "x{col}y{row}" name that GenerateGrid gives it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cell : MonoBehaviour
{
    public int quadrant;
    public Vector2 pos;
    public bool solid;
    public bool fog;
    public bool spawn;
    public float watercap;

    public byte waterlvl = 255;
    private void Start() {
        pos = transform.position;
    }
    
    public void updatecell(bool actfluid){
        if (gameObject.tag != "wall"){
            if (actfluid == true){     
                if (waterlvl > 0){
                    GetComponent<SpriteRenderer>().color = new Color32(waterlvl, waterlvl, 255, 255);
                }
            }

            if (actfluid == false){
                watercap -= 0.05f;
                if (waterlvl < 255){waterlvl+=5;}
                GetComponent<SpriteRenderer>().color = new Color32(waterlvl, waterlvl, 255, 255);
            }  
            if (waterlvl == 0){
                watercap = 1;
            updneigh();}
        }
    }

    private void updneigh(){
        // The int overload excludes 4, so 3 (one chance in three) picks the right neighbour and 1
        // or 2 the left.
        int randlra = Random.Range(1, 4);
        if (randlra >= 3){
            GameObject.Find("x" + (transform.position.x + 1).ToString() + "y" + transform.position.y.ToString()).GetComponent<Cell>().updatecell(true);
            // This raises the tile's own level by 5, so the level is no longer 0 and this nested
            // call does not spread again.
            updatecell(false);
        } else if (randlra <= 2){
            GameObject.Find("x" + (transform.position.x - 1).ToString() + "y" + transform.position.y.ToString()).GetComponent<Cell>().updatecell(true);
            updatecell(false);
        }           
    }
}
