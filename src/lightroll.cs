/*
 * Gives a wall-edge cell a chance to hold a flickering torch light. In Start it scales the odds by
 * floor and picks an open neighbor with findside. It then clones the torchlight object there with
 * a dim orange light and a flicker, and removes itself whether or not a torch was made.
 */
using UnityEngine;

public class lightroll : MonoBehaviour
{
    private GameObject torch;
    private Vector2 wpos;
    private int rollrate = 75;
    private GenerateGrid gg;

    // Start is called before the first frame update
    void Start()
    {
        gg = GameObject.Find("_Generator").GetComponent<GenerateGrid>();
        // Integer division sets the threshold. Floor 1 gives 75, so rolls 76 to 99 win, a 24 in
        // 100 chance; floor 2 gives 37 and 62 in 100; floor 3 gives 25 and 74 in 100.
        rollrate = rollrate / GameObject.Find("_Generator").GetComponent<WorldGenerator>().level;
        torch = GameObject.Find("torchlight");
        if (Random.Range(0, 100) > rollrate)
        {
            findside();
            GameObject newtorch = Instantiate(torch, wpos, Quaternion.identity);
            newtorch.active = true;
            // The torch is parented to the wall cell's parent rather than to the cell itself.
            newtorch.transform.parent = gameObject.transform.parent;
            FunkyCode.Light2D light = newtorch.GetComponent<FunkyCode.Light2D>();
            light.color = new Color32(255, 128, 0, 25);
            light.lightStrength = 0.3f;
            light.falloff = .5f;
            light.whenInsideCollider = FunkyCode.Light2D.WhenInsideCollider.Ignore;
            FunkyCode.LightFlicker lightflick = light.gameObject.AddComponent<FunkyCode.LightFlicker>();
            lightflick.flickersPerSecond = 10;
            lightflick.flickerRangeMin = 0.15f;
            lightflick.flickerRangeMax = 0.30f;
            Destroy(this);
        }
        else
        {
            Destroy(this);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Starts from this cell's position and, only for cells inside 1 to gg.w-1 and 1 to gg.h-1,
    /// moves to the first neighbor (right, left, below, then above) that is neither black nor red.
    /// Gray edge cells pass this test. With no match the torch stays on the wall cell.
    /// </summary>
    void findside()
    {
        wpos = transform.position;
        if(wpos.x >= 1 && wpos.y >= 1 && wpos.x < gg.w && wpos.y < gg.h)
        {
            GameObject location = GameObject.Find("x" + (wpos.x + 1).ToString() + "y" + (wpos.y).ToString());
            if (location.GetComponent<SpriteRenderer>().color != Color.black && location.GetComponent<SpriteRenderer>().color != Color.red)
            { wpos = location.transform.position; }
            else
            {
                location = GameObject.Find("x" + (wpos.x - 1).ToString() + "y" + (wpos.y).ToString());
                if (location.GetComponent<SpriteRenderer>().color != Color.black && location.GetComponent<SpriteRenderer>().color != Color.red)
                { wpos = location.transform.position; }
                else
                {
                    location = GameObject.Find("x" + (wpos.x).ToString() + "y" + (wpos.y -1).ToString());
                    if (location.GetComponent<SpriteRenderer>().color != Color.black && location.GetComponent<SpriteRenderer>().color != Color.red)
                    { wpos = location.transform.position; }
                    else
                    {
                        location = GameObject.Find("x" + (wpos.x).ToString() + "y" + (wpos.y + 1).ToString());
                        if (location.GetComponent<SpriteRenderer>().color != Color.black && location.GetComponent<SpriteRenderer>().color != Color.red)
                        { wpos = location.transform.position; }
                    }
                }
            }
        }
    }
}
