/*
 * Moves a held-fire spell object toward a world target on each physics step and ends it on
 * arrival, when its shrinking scale runs out, or on contact. SpellControl adds this component to a
 * fresh copy of the spell's template and calls startinfo at once, so ps and target are set before
 * Start reads target. Spells whose name contains "Beam" keep their size and vanish at the target.
 * Other spells shrink until small, then call updatecell(false) on the target grid cell if its
 * waterlvl is positive.
 */
using UnityEngine;

public class Emitter : MonoBehaviour
{
    //Emits a field
    
    public SpellControl.player_spell ps;
    public Vector2 target;
    Cell cll;
    Vector2 size;

    // Start is called before the first frame update
    void Start()
    {
        
        // Z is fixed at 3 here, and each move in FixedUpdate keeps it.
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 3);
        // Grid cells are found by name. For example, a target of (4.6, -1.2) rounds to "x5y-1". If
        // no cell has that name, GetComponent throws.
        GameObject targetgrid = GameObject.Find("x" + Mathf.RoundToInt(target.x).ToString() + "y" +Mathf.RoundToInt( target.y).ToString());
        cll = targetgrid.GetComponent<Cell>();
        size = this.transform.localScale;
        // Example: a localScale of 1 gives a size of 1.75. Non-beam spells lose 0.01 per physics
        // step, so they last about 174 steps.
        size.x += 0.75f;
        size.y += 0.75f;
        this.transform.localScale = size;
        this.GetComponent<CircleCollider2D>().radius = 0.15f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so speed is in world units per
        // second. MoveTowards never overshoots, which lets the exact == test below succeed.
        Vector2 newpos = Vector2.MoveTowards(this.transform.position, target, ps.speed * Time.deltaTime);
        this.transform.position = new Vector3(newpos.x, newpos.y, this.transform.position.z);
        Vector2 curpos = this.transform.position;
        // The spell name decides the behaviour. Of SpellControl's seven spells, only "Beam of
        // Light" contains "Beam".
        if (ps.name.Contains("Beam"))
        {
            if (curpos == target)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            size.x -= 0.01f;
            size.y -= 0.01f;
        }
        this.transform.localScale = size;
        // Beam sizes are never reduced, so only the shrinking spells reach this branch in
        // practice.
        if (size.x <=0.01)
        {
            // The lookup runs before target is overwritten, so it finds the cell under the aimed
            // point, not the cell under the emitter's current position.
            GameObject targetgrid = GameObject.Find("x" + Mathf.RoundToInt(target.x).ToString() + "y" + Mathf.RoundToInt(target.y).ToString());
            cll = targetgrid.GetComponent<Cell>();
            target = this.transform.position;

            if (cll.waterlvl > 0)
            {
                cll.updatecell(false);
            }
            

            Destroy(this.gameObject);
        }
    }
    public void startinfo(SpellControl.player_spell ps1, Vector2 trgt)
    {
        ps = ps1;
        target = trgt;
    }

    void rolldamage()
    {
    }
    void applystatuseffect()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "enemy")
        {
            
            Physics2D.IgnoreCollision(collision.collider, this.GetComponent<Collider2D>() );
            // Every "enemy"-tagged object needs a simplesearch component, or this line throws.
            // Ignoring the collider first stops further contacts between the pair before the
            // object is destroyed.
            collision.gameObject.GetComponent<simplesearch>().damage(ps.maxdamage, ps.effect);
            Destroy(this.gameObject);
        }
        if (collision.transform.tag == "wall")
        {

            Destroy(this.gameObject);
        }
    }
}
