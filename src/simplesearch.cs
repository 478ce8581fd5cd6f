/*
 * Drives one enemy. It holds the enemy's stats and health bar, chases lastseenlocation while
 * hastarget is set, runs burn and slow effects each physics step, and passes the player's position
 * to nearby enemies through its trigger callbacks. Stats come from SpawnManager through
 * receivevar, called right after Instantiate and before Start. When nameoverride is set, Start
 * instead builds them from the ovrd_ and overd_ fields, replacing whatever receivevar set.
 */
using UnityEngine;
using UnityEngine.UI;

public class simplesearch : MonoBehaviour
{
    public bool trigger;
    public Text name;
    [Space(20)]
    public bool nameoverride;
    public string ovrd_name;
    public GameObject ovrd_prefab;
    public float overd_health;
    public float overd_armor;
    public float overd_speed;
    public int overd_damage;
    [Space(20)]
    public Slider health;
    public float hp;
    public int xpgain;
    public SpawnManager.enemy this_ai;
    private Player plyrscrpt;
    public bool hastarget;
    public bool attacked;
    public bool eyeson;
    /// <summary>
    /// How many other enemies this one can still alert as they leave its trigger; it is reset to 2
    /// whenever the player leaves.
    /// </summary>
    public int maxwarn = 2;

    public Vector2 lastseenlocation;

    private float status_effect_timer;
    private bool status_effect_active;
    private int effect_effector;

    private int effect_effector2;
    private float effect_damage;
    private float effect_speed;
    private float speed;
    private float effect_armor;
    private float speedorg;
    private float armororg;

    Rigidbody2D rigidbody;
    public SpriteRenderer body;

    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<SpriteRenderer>();
        rigidbody = GetComponent<Rigidbody2D>();
        plyrscrpt = GameObject.Find("player").GetComponent<Player>();
        if (nameoverride){
            this_ai = new SpawnManager.enemy(ovrd_name, overd_damage, overd_health, overd_speed, overd_armor, ovrd_prefab, 1, 4);
            name.text = this_ai.name;
            health.maxValue = this_ai.hpmax;
            hp = health.maxValue; 
            health.value = hp;
            speedorg = this_ai.speed;
            armororg = this_ai.armor;
            Debug.Log("s_s-" +this_ai.speed.ToString());
        }
    }

    void FixedUpdate()
    {
        Vector3 TargetToMove = new Vector3(lastseenlocation.x, lastseenlocation.y, 0);

        if (eyeson == true){
            Vector2 mydir =TargetToMove-transform.position;
            Vector3.RotateTowards(transform.forward, mydir, Time.deltaTime, 0.0f); 
        }
        
        // Each step applies one tick and takes 0.1 off the timer. A burn set to 10 runs about 100
        // steps of 0.002, about 0.2 hp. A slow set to 5 runs about 50 steps of 0.001 at speed 0.5.
        if (status_effect_active == true && status_effect_timer > 0.1f){
            if (effect_effector == 1){
                hp = hp - effect_damage;
                body.color = Color.red;
            }
            if (effect_effector == 2){
                if (effect_effector2 == 2){
                    body.color = Color.cyan;
                    speed = effect_speed;
                }
                hp = hp - effect_damage;
            }

            health.value = hp;
            // trigger makes sure xpgain is paid once, because Destroy takes effect only at the end
            // of the frame.
            if (hp <= 0 && trigger == false)
            {
                plyrscrpt.receivexp(xpgain);
                        
                trigger = true;
                Destroy(gameObject);
            }
            status_effect_timer -= 0.1f;
            if (status_effect_timer <= 0.09f){
                speed = this_ai.speed;
            }
        }else{
            // With no active effect, speed and colour are reset every step, so speed follows
            // this_ai.speed.
            status_effect_active = false;
            speed = this_ai.speed;
            body.color = Color.white;
        }

        if (hastarget == true){                             
                // Inside FixedUpdate, Time.deltaTime is the fixed step length. MoveTowards lands
                // exactly on the target once it is within reach, which lets the equality test
                // clear hastarget.
                Vector2 nextpos =  Vector2.MoveTowards(gameObject.transform.position, lastseenlocation, speed * Time.deltaTime);
                transform.position = nextpos;
                if (nextpos == lastseenlocation){hastarget = false;}
                
                return;
        }else{
            wander();
            return;
        }

    }

    public void receivevar(SpawnManager.enemy enmy){
        this_ai = enmy;
            name.text = this_ai.name;
            // The health maximum is 1 minus the preset's hpmax, so a goblin rolled at 0.3 starts
            // with 0.7 hp.
            health.maxValue = 1 - this_ai.hpmax;
            hp = health.maxValue; 
            health.value = hp;
            speedorg = this_ai.speed;
            armororg = this_ai.armor;
    }

    private void checktarget(){
    }
    private void wander(){

    }

    public void damage(float damage, int effect){
        // Damage is divided by 100 and then scaled by armor: damage 20 with armor 0.5 removes 0.1
        // hp.
        hp = hp - (damage / 100 * this_ai.armor);
        health.value = hp;
        if (hp <= 0 && trigger == false)
        {
            plyrscrpt.receivexp(xpgain);
            trigger = true;
            Destroy(gameObject);                      
        }
        if (effect > 0){
            status_effect_active = true;
            if (effect == 1){
                effect_effector = 1;
                status_effect_timer = 10;
                effect_damage = 0.002f;                
            }
            if (effect == 2){
                effect_effector = 2;
                effect_effector2 = 2;
                status_effect_timer = 5;
                effect_damage = 0.001f;   
                effect_speed =0.5f;     
            }
            if (effect == 3){
                effect_effector = 3;
                status_effect_timer = 5;
                lightningjump();
            }
        }
        // Any hit, lethal or not, sends the enemy toward the player's current position.
        hastarget = true;        
        attacked = true;
        lastseenlocation = plyrscrpt.transform.position;
    }
    private void lightningjump(){
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "enemy"){
            // From then on there is no physics contact between these two enemy colliders, so the
            // enemies pass through each other.
            Physics2D.IgnoreCollision(collision.collider, GetComponent<Collider2D>());
        }
        if (collision.transform.tag == "aura"){
            // Targeting its own position makes the next chase step arrive at once and clear
            // hastarget.
            lastseenlocation = transform.position;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.tag == "Player") {
            lastseenlocation = collision.transform.position;
            hastarget = true;
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {

        if (collision.tag == "Player") {
            eyeson = true;
            lastseenlocation = collision.transform.position;
        }

        // hastarget == eyeson holds when both are true or both are false. Only an enemy that has
        // been hit passes the player's position on this way.
        if (collision.tag == "enemy" && attacked == true && hastarget == eyeson){
            simplesearch _enm = collision.GetComponent<simplesearch>();
            _enm.lastseenlocation = lastseenlocation;
            _enm.hastarget = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {

        if (collision.tag == "Player")
        {
            eyeson = false;
            maxwarn = 2;
        }
        // Each enemy that leaves uses up one warning, whether or not anything is passed on. The
        // target goes from whichever of the two is chasing or sees the player to the one that is
        // not chasing.
        if (collision.tag == "enemy" && maxwarn > 0){
                maxwarn -= 1;
            simplesearch _enm = collision.GetComponent<simplesearch>();
                
            if (_enm.hastarget == true && hastarget != true){
                lastseenlocation = _enm.transform.position; 
                hastarget = true;
            }else if (eyeson == true && _enm.hastarget != true){
                _enm.lastseenlocation = transform.position;
                _enm.hastarget = true;
            }
        }

    }
}
