/*
 * Drives a water droplet that drifts toward the aimed point while it shrinks. When it arrives, or
 * its scale reaches zero, it looks up the grid cell under where it stopped. If that cell's
 * waterlvl is positive, the droplet lowers it by 5 and calls updatecell(true). Unlike Emitter, an
 * enemy hit deals damage without ending the droplet, so one droplet can damage several enemies on
 * its way.
 */
using UnityEngine;

public class Fluid : MonoBehaviour
{
    public SpellControl.player_spell ps;
    public Vector2 target;
    Vector2 size;

    // Start is called before the first frame update
    void Start()
    {

        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 3);
        size = this.transform.localScale;
        // Example: a localScale of 1 gives 1.175. At 0.01 lost per physics step, a droplet that
        // never arrives lasts about 118 steps.
        size.x += 0.175f;
        size.y += 0.175f;
        this.transform.localScale = size;
        this.GetComponent<CircleCollider2D>().radius = 0.05f;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void FixedUpdate()
    {
        Vector2 newpos = Vector2.MoveTowards(this.transform.position, target, ps.speed * Time.deltaTime);
        this.transform.position = new Vector3(newpos.x, newpos.y, this.transform.position.z);
        Vector2 curpos = this.transform.position;

        size.x -= 0.01f;
        size.y -= 0.01f;
        this.transform.localScale = size;
        // The droplet ends at whichever comes first: exact arrival (MoveTowards lands exactly on
        // target) or a scale at or below zero.
        if (curpos == target || size.x <=0)
        {
            // Target is overwritten with the current position so the lookup uses where the droplet
            // stopped. For example, (2.4, 3.6) finds "x2y4".
            target = this.transform.position;
            GameObject targetgrid = GameObject.Find("x" + Mathf.RoundToInt(target.x).ToString() + "y" + Mathf.RoundToInt(target.y).ToString());
            Cell cll = targetgrid.GetComponent<Cell>();
            if (cll.waterlvl > 0)
            {
                // Only cells with a positive level are changed, and no floor is applied. A level
                // of 3 drops to -2.
                cll.waterlvl -= 5;
                cll.updatecell(true);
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

            // The droplet is not destroyed on enemy contact. IgnoreCollision stops it from
            // registering the same enemy again while it passes through.
            Physics2D.IgnoreCollision(collision.collider, this.GetComponent<Collider2D>());
            collision.gameObject.GetComponent<simplesearch>().damage(ps.maxdamage, ps.effect);
        }
        if (collision.transform.tag == "wall")
        {

            Destroy(this.gameObject);
        }
    }
}
