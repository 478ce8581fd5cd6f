/*
 * Grows coloured rooms over a grid of sprite cells named by coordinates. A magenta seed rolls a
 * colour in Start or drops its component. In its single Update it recolours its neighbours and
 * attaches a copy of itself to each magenta neighbour, so the colour spreads one ring per frame.
 */
using UnityEngine;

public class roomdeclare : MonoBehaviour
{
// Start is called before the first frame update
void Start()
{
  dcount = 0;
  spos = transform.position;

  if(roomclr == Color.magenta){
    GameObject.Find("_Generator").GetComponent<WorldGenerator>().rooms++;
    // Int Random.Range excludes the upper bound, so choose is 1 to 4 and ini is 0 to 99; ini >= 49
    // passes 51 of 100 values, giving a 51% chance of a room and about 12.75% per colour.
    int choose= randomint(1,5);

    int ini= randomint(0,100);
    if(choose==1 && ini >= 49){
      roomclr = Color.cyan;
    }
    else if(choose==2 && ini >=49){
      roomclr= Color.blue;
    }
    else if(choose==3 && ini >=49){
      roomclr= Color.green;
    }
    else if(choose==4 && ini >=49){
      roomclr= Color.yellow;
    }
    else{
      // Disabled as well, so the deferred Destroy leaves no Update to spread the failed roll.
      Destroy(this);
      enabled = false;
    }
  }

// Still runs after a failed roll, because Destroy is deferred, so that cell stays magenta and
// neighbours can claim it later.
GetComponent<SpriteRenderer>().color=roomclr;
}

// Update is called once per frame
void Update()
{
  checkneighbors();
  // Each cell spreads for one frame only. Cells that checkcell adds spread on the next frame.
  Destroy(this);
}

void checkneighbors(){
 comrades=0;
 conversion=0;

 bool right = checkcell(spos.x+1,spos.y,1);
 bool left = checkcell(spos.x-1,spos.y,1);
 bool top = checkcell(spos.x,spos.y+1,1);
 bool bottom = checkcell(spos.x,spos.y-1,1);

 if(dcount==4){
   Destroy(GetComponent<roomdeclare>());
 }


if(right){
  if(left){
    if(top){
      if(bottom){
        Destroy(GetComponent<roomdeclare>());
      }
    }
  }
}
}

public Color roomclr=Color.magenta;
public Vector2 spos;
public int comrades, conversion, dcount;

bool checkcell(float x, float y, int path){
  if(path==1){
      // Coordinates outside 0 to 78 count as a wall. Names come from the floats, so spos (3,5)
      // checking right looks up "x4y5".
      if(x>=0 && y>=0 && x<79 && y< 79){
          GameObject qry = GameObject.Find("x"+x+"y"+y);
          if(qry.GetComponent<SpriteRenderer>().color == Color.magenta){
            qry.GetComponent<SpriteRenderer>().color = GetComponent<SpriteRenderer>().color;
            conversion++;
            qry.AddComponent<roomdeclare>();
            // Set before the new component's Start runs, so it sees a non-magenta roomclr and
            // skips the seed roll.
            qry.GetComponent<roomdeclare>().roomclr = roomclr;
          }
          // A cell converted just above also matches here, so it counts as a comrade.
          if(qry.GetComponent<SpriteRenderer>().color == roomclr){
            qry.GetComponent<SpriteRenderer>().color = GetComponent<SpriteRenderer>().color;
            comrades++;
            return true;
          }
          if(qry.GetComponent<SpriteRenderer>().color == Color.black){
            dcount++;
            return true;
          }
          if(qry.GetComponent<SpriteRenderer>().color != Color.black && qry.GetComponent<SpriteRenderer>().color != Color.red
          && qry.GetComponent<SpriteRenderer>().color != roomclr && qry.GetComponent<roomdeclare>() != null){

            // comrades at this point only counts the sides checked so far, in the order right,
            // left, top, bottom.
            if(GetComponent<roomdeclare>().comrades > qry.GetComponent<roomdeclare>().comrades){
              qry.GetComponent<SpriteRenderer>().color = roomclr;
            }
          }
      }
      else{
        //wall encountered
        return true;
      }
  }
  return false;
}

int randomint(int a, int b){
  return Random.Range(a,b);
}
}
