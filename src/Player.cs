/*
 * Keeps the player's stats and HUD in step. startchoice holds the active stats: hits from enemies
 * lower its hp, receivexp adds experience and levels, and cast spends mana that Update regenerates
 * after a pause. Start finds the HUD widgets and WorldGenerator by object name, so those objects
 * must be in the scene, and builds the class list that selectionformenu picks from.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private GameObject _generator;
    private WorldGenerator wg;
    public SpriteRenderer hat;
    private UnityEngine.Color hatcolor = Color.green; 

    private int level;

    [System.Serializable]
    public class player_class{

        public float hp = 1;
        public float maxhp = 1;
        public float mana = 1;
        public float maxmana = 1;
        public float lvl;
        public float xp;
        public float armor = 1;
        public string name;
        public string _classname;
        public string title;

        public float xpcap = 100;
        public int startset;
        public int killcount;
        Vector2 pos;

        public player_class(string s_classname, float smaxhp, float smaxmana, float sarmor, int sstartset){
            _classname = s_classname;
            maxhp = smaxhp;
            armor = sarmor;
            startset = sstartset;
        }
    }
    public float hp;

    public player_class startchoice;
    public player_class[] classlist;

    public UnityEngine.UI.Image health; // healthbar UI object
    public Sprite[] heartsprites; //heart img array
    public UnityEngine.UI.Slider xpbar;
    public UnityEngine.UI.Slider mana;
    public UnityEngine.UI.Text lvl;

    private bool casting;
    private float castingtime; 
    private float maxhp;
    private float armor;
    private float colorreset;
    
    public Canvas selectionui;

    private void Awake()
    {
        // Keeps the player object alive across scene loads, so startchoice carries over between
        // levels.
        DontDestroyOnLoad(this);
        
    }
    // Start is called before the first frame update
    void Start()
    {
        hat = GameObject.Find("player").GetComponent<SpriteRenderer>();
        health = GameObject.Find("ui_health").GetComponent<UnityEngine.UI.Image>();
        mana = GameObject.Find("mana").GetComponent<UnityEngine.UI.Slider>();
        xpbar = GameObject.Find("xpbar").GetComponent<UnityEngine.UI.Slider>();
        lvl = GameObject.Find("lvl-var").GetComponent<UnityEngine.UI.Text>();
        _generator = GameObject.Find("_Generator");
        wg = _generator.GetComponent<WorldGenerator>();
        level = wg.level;

        player_class fire = new player_class("Fire Elemental", 1, 1, 1, 1);
        player_class water = new player_class("Water Elemental", 1, 1, 1, 2);
        player_class air = new player_class("Air Elemental", 1, 1, 1, 3);

        // Placeholder at index 0 of classlist; selectionformenu replaces it only for choices 1 to
        // 3.
        startchoice = new player_class("null", 1, 1, 1, 1);

        xpbar.maxValue = startchoice.xpcap;
        classlist = (new player_class[]{startchoice, fire, water, air});
        if (wg.level == 1){selectionmenu();}


        lvl.text = startchoice.lvl.ToString();
    }

    // Update is called once per frame
    void Update()
    {   
        hp = startchoice.hp;

        // A hit sets colorreset to 0.25, so at 0.01 per frame the hat stays red for about 25
        // frames.
        if (colorreset > 0){hat.color = Color.red;colorreset-=0.01f;}else{hat.color = hatcolor;}

        if (startchoice.mana < startchoice.maxmana && castingtime == 0f){
            startchoice.mana += 0.01f;
            mana.value = startchoice.mana;
        }else if (castingtime > 0){
            castingtime -= 0.1f;
            // Snapping to 0 lets the exact castingtime == 0f test above pass, which repeated float
            // subtraction of 0.1 would not reliably reach. From 10, regeneration resumes after
            // about 100 frames.
            if (castingtime < 0.1f){castingtime = 0;}
        }

    }

    private void OnCollisionEnter2D (Collision2D collision){
        if (collision.transform.tag == "enemy"){
            colorreset = 0.25f;
            SpawnManager.enemy col_enemy = collision.gameObject.GetComponent<simplesearch>().this_ai;
            damage(col_enemy.maxdamage);
        }
    }

    void OnTriggerEnter2D(Collider2D collision){
        if (collision.transform.tag == "exit"){
            Debug.Log("advancing to level " + (level+1).ToString());
        }
    }

    void OnDestroy(){
    }

    void damage(float maxdmg){

        // Damage is a random value from 0 to maxdmg multiplied by armor, so armor below 1 lowers
        // it: maxdmg 0.3 with armor 0.5 gives at most 0.15.
        float calculated_dmg = Random.Range(0,maxdmg);
        calculated_dmg = calculated_dmg * startchoice.armor;

        if (calculated_dmg <= 0){return;}

        startchoice.hp -= calculated_dmg;



        updatehealth(); 

        if (startchoice.hp <= 0)
        {
            Debug.Log("GAME-OVER");
            // LoadScene takes effect on the next frame, so the Find calls below still see this
            // scene's objects.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level 1");
            Destroy(GameObject.Find("_mainUI"));
            Destroy(GameObject.Find("_player"));
        }

    }

    /// <summary>
    /// Chooses the heart by missing hp in quarter steps. With maxhp 1 and hp 0.6, 0.4 is missing
    /// and sprite 1 shows. More than 1 missing leaves the sprite as it was.
    /// </summary>
    private void updatehealth(){ //update players health UI element

        health = GameObject.Find("ui_health").GetComponent<UnityEngine.UI.Image>();
        if ((startchoice.maxhp - startchoice.hp) <= 0.25f){
            health.sprite = heartsprites[0];
        }else if ((startchoice.maxhp - startchoice.hp) > 0.25f && (startchoice.maxhp - startchoice.hp) <= 0.50f){
            health.sprite = heartsprites[1];
        }else if ((startchoice.maxhp - startchoice.hp) > 0.5f && (startchoice.maxhp - startchoice.hp) <= 0.75f){
            health.sprite = heartsprites[2];
        }else if ((startchoice.maxhp - startchoice.hp) > 0.75f && (startchoice.maxhp - startchoice.hp) <= 1){
            health.sprite = heartsprites[3];
        }
    }

    public void receivexp(int xpadd){
        startchoice.killcount += 1;
        startchoice.xp += xpadd;

        // At most one level is gained per call. The leftover xp carries over and the cap doubles,
        // so 90 plus 30 against a cap of 100 gives one level, xp 20 and a cap of 200.
        if (startchoice.xp >= startchoice.xpcap){
            startchoice.lvl += 1;
            lvl.text = startchoice.lvl.ToString();
            startchoice.xp  = (startchoice.xp - startchoice.xpcap);
            startchoice.xpcap = startchoice.xpcap * 2;
            xpbar.maxValue = startchoice.xpcap;
            startchoice.maxmana += 0.25f;
            startchoice.maxhp += 0.25f;
            startchoice.hp = startchoice.maxhp;
            updatehealth();
            mana.maxValue = startchoice.maxmana;
        }
        xpbar.value = startchoice.xp;
    }

    /// <summary>
    /// Returns 1 and spends the mana only when mana is strictly greater than the cost, otherwise 0.
    /// Either way castingtime restarts at 10, which pauses regeneration.
    /// </summary>
    public int cast(float manacost){
        casting = true;
        castingtime = 10f;
        if (startchoice.mana > manacost){
            startchoice.mana -= manacost;
            mana.value = startchoice.mana;
            return 1;
        }else{
            mana.value = startchoice.mana;            
            return 0;
        }
    }


    //MENU

    void selectionmenu(){
        Debug.Log("presenting start screen");
    }

    public void selectionformenu(int chc){
        // The chosen classlist entry itself becomes the live stats object; any other chc keeps the
        // placeholder.
        if (chc == 1){startchoice = classlist[1];}
        if (chc == 2){startchoice = classlist[2];}
        if (chc == 3){startchoice = classlist[3];}
        Debug.Log(startchoice + "  "+ chc.ToString());
        Destroy(this.selectionui);

    }
}
