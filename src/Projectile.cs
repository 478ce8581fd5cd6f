/*
 * Carries a click-fired spell in a straight line toward the clicked world point. The object ends
 * when it arrives, hits an enemy or hits a wall. SpellControl attaches this component and calls
 * startinfo right after instantiation, which supplies the speed and damage values read here.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public SpellControl.player_spell ps;
    public Vector2 target;
    
    // Start is called before the first frame update
    void Start()
    {
        
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        //world coords for projectile travel
        
        Vector2 newpos = Vector2.MoveTowards(this.transform.position, target, ps.speed * Time.deltaTime);
        this.transform.position = new Vector3(newpos.x, newpos.y, this.transform.position.z);
        // The exact comparison works because MoveTowards returns the target itself once it is
        // within one step's distance.
        if ((Vector2)this.transform.position == target)
        {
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
            Debug.Log("hit");
            // Damage uses maxdamage and effect straight from the spell. An enemy-tagged object
            // without simplesearch would throw here.
            collision.gameObject.GetComponent<simplesearch>().damage(ps.maxdamage, ps.effect);
            Destroy(this.gameObject);
        }
        if (collision.transform.tag == "wall")
        {

            Destroy(this.gameObject);
        }
    }
}
