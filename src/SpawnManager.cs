/*
 * Spawns enemies from three presets whose damage and health are rolled once at start and whose
 * spawn limits depend on WorldGenerator's level. Each spawnenemies call picks a type at random. If
 * that type still has quota, it clones the type's prefab under parent_folder and gives the preset
 * to the clone's simplesearch.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public GameObject parent_folder;
    /// <summary>
    /// Stats for one enemy type. Because it is a class, a single instance is shared by every enemy
    /// spawned from it through simplesearch.this_ai.
    /// </summary>
    public class enemy{
        public int type;
        public int spawnmax;
        public float speed;
        public float hpmax;
        public float armor;
        public float maxdamage;
        public string name;

        public GameObject pref;
        public enemy(string sname, float smaxdamage, float smaxhp, float sspeed, float sarmor, GameObject spref, int totaltospawn, int enemytype){
            name = sname;
            maxdamage = smaxdamage;
            armor = sarmor;
            pref = spref;
            hpmax = smaxhp;
            speed = sspeed;
            spawnmax = totaltospawn;
            type = enemytype;
        }
    }
    
    private enemy selected_prefab;
    enemy[] elog;
    private int enemycount;
    public class shop{
        public int items_avail;
        public int pricemin;
        public int pricemax;
    }
    // Start is called before the first frame update
    void Start()
    {
        enemy goblin = new enemy("Goblin", Random.Range(.1f,.3f), Random.Range(.2f,.5f),1.3f,1f, GameObject.Find("simple_enemy"), 50, 1);
        enemy golem = new enemy("Stone Golem", Random.Range(.3f,.6f), Random.Range(.05f,.2f),0.8f,.5f, GameObject.Find("stone_golem"),20,1);
        enemy bat = new enemy("Cave Bat", Random.Range(.05f,.1f), Random.Range(.6f,.9f),2f,1f, GameObject.Find("cave_bat"), 15, 1);
        
        elog = new enemy[] {goblin, golem, bat};

        // Levels other than 1 to 3 keep the limits given in the constructors: 50, 20 and 15.
        if(GetComponent<WorldGenerator>().level == 1){
            goblin.spawnmax = 4;
            bat.spawnmax = 50;
            golem.spawnmax = 1;
        }
        if(GetComponent<WorldGenerator>().level == 2){
            goblin.spawnmax = 15;
            bat.spawnmax = 40;
            golem.spawnmax = 3;
        }
        if(GetComponent<WorldGenerator>().level == 3){
            goblin.spawnmax = 30;
            bat.spawnmax = 15;
            golem.spawnmax = 12;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void spawnenemies(Vector2 pos){
        // The int overload excludes the upper bound, so indices 0 to 2 are equally likely.
        int random_ = UnityEngine.Random.Range(0,elog.Length);
        selected_prefab = elog[random_];
        // The quota drops before the check, so a type already at 0 goes to -1 and the call spawns
        // nothing instead of trying another type. On level 1 this yields at most 4 goblins.
        elog[random_].spawnmax -= 1;
        if (elog[random_].spawnmax >= 0){
            enemycount += 1;
            GameObject enemy_ = Instantiate(selected_prefab.pref, pos, Quaternion.identity);
            enemy_.name = "enemy_" + enemycount.ToString();
            enemy_.transform.parent = parent_folder.transform;
            simplesearch script_ = enemy_.GetComponent<simplesearch>();
            script_.enabled = true;

            script_.receivevar(selected_prefab);
        }
    }
}
