/*
 * Holds the player's spell list and turns mouse input into spawned spell objects. It also keeps
 * the staff orb's colour and the on-screen spell name in step with the selection. A left click
 * fires type 1 and 3 spells once, and holding the button fires types 2 and 4 every frame. Each
 * cast goes ahead only when Player.cast returns 1 for the spell's cost. Types 1, 2 and 4 get a
 * Projectile, Emitter or Fluid component that moves the spawned copy. Pressing R picks a random
 * entry from pslog, with a bias away from the previous roll.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpellControl : MonoBehaviour
{

    /// <summary>
    /// Mana rises by manaregain on every physics step unless manablock is set.
    /// </summary>
    public float mana;
    public Text uispell;
    public float manaregain;

    public bool manablock;

    public player_spell spell_selection;

    public Player _playervars;

    /// <summary>
    /// This is an index into pslog. Start reads it before any roll, so an Inspector value outside 0
    /// to 6 throws there.
    /// </summary>
    public int select_spell_int;

    /// <summary>
    /// Start and rerollspells both rebuild this array in code, which replaces any Inspector edits.
    /// </summary>
    public player_spell[] pslog;

    [Space(10)]
    // graphics components
    public GameObject stafforb;
    private SpriteRenderer _orb;
    private Player ps;
    private FunkyCode.Light2D l_orb;
    public Material orbemit;

    /// <summary>
    /// Holds the index chosen by the previous R press. It starts at 0 unless set in the Inspector.
    /// </summary>
    public int lastroll;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns only active objects. So "currentspell", "player" and the spell
        // template objects must be active when Start runs.
        uispell = GameObject.Find("currentspell").GetComponent<Text>();
        _playervars = GameObject.Find("player").GetComponent<Player>();
        ps = GetComponentInParent<Player>();
        _orb = stafforb.GetComponent<SpriteRenderer>();
        l_orb = stafforb.GetComponent<FunkyCode.Light2D>();
        // The arguments are, in order: name, cost, maxdamage, speed, template object, effect and
        // type. Type picks the input mode and the component that drives the copy. Some spells
        // share a template; for example, Firebolt and FlameThrower both clone "firebolt".
        player_spell pdefaultspell = new player_spell("Firebolt", .1f, 15, 5f, GameObject.Find("firebolt"), 1, 1);
        player_spell pdefaultspell2 = new player_spell("FlameThrower", .05f, 2, 4f, GameObject.Find("firebolt"), 1, 2);
        player_spell pdefaultspell3 = new player_spell("Icebolt", .15f, 25, 2f, GameObject.Find("icebolt"), 2, 1);
        player_spell pdefaultspell4 = new player_spell("FrostBite", .05f, 1, 1.2f, GameObject.Find("icebolt"), 2, 2);
        player_spell pdefaultspell5 = new player_spell("WaterSpout", .05f, 1, 1f, GameObject.Find("water"), 0, 4);
        player_spell pdefaultspell6 = new player_spell("Lightningbolt", .33f, 45, 8f, GameObject.Find("lightningbolt"), 3, 1);
        player_spell pdefaultspell7 = new player_spell("Beam of Light", .8f, 60, 12f, GameObject.Find("lightbeam"), 3, 2);
        pslog = new player_spell[] {pdefaultspell, pdefaultspell2,pdefaultspell3, pdefaultspell4, pdefaultspell5
        ,pdefaultspell6, pdefaultspell7
        };
        spell_selection = pslog[select_spell_int];
        updatestaff(spell_selection);
        uispell.text= pslog[select_spell_int].name;
    }

    // Update is called once per frame
    void Update()
    {
        //Two options to allow ranged and rapid fire types
        if (Input.GetMouseButtonDown(0))
        {
            if (spell_selection.type == 1 || spell_selection.type == 3)//ranged
            {
                // The mouse position is read only after cast succeeds. Converting
                // ScreenToWorldPoint's Vector3 to Vector2 drops z, which the spell components set
                // to 3 themselves.
                if (_playervars.cast(spell_selection.cost) == 1)
                {
                    Vector2 mouse_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    if (spell_selection.type == 1)
                    {
                        GameObject spellobj = Instantiate(spell_selection.proj, transform.position, Quaternion.identity);
                        spellobj.name = spell_selection.name;
                        spellobj.AddComponent<Projectile>().startinfo(spell_selection, mouse_pos);
                    }

                    if (spell_selection.type == 3)
                    {
                        // Type 3 spawns a plain copy with no movement component and no startinfo
                        // call. Whatever it does comes from the template object itself.
                        Instantiate(spell_selection.proj, transform.position, Quaternion.identity);
                    }
                }
            }

        }
        // GetMouseButton is true on every frame the button is held. So types 2 and 4 spawn one
        // object per frame for as long as cast keeps returning 1.
        if (Input.GetMouseButton(0))
        {
            if (spell_selection.type == 2 || spell_selection.type == 4)//rapid fire
            {
                if (_playervars.cast(spell_selection.cost) == 1)
                {
                    Vector2 mouse_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    if (spell_selection.type == 2)
                    {
                        Vector2 newpos = transform.position;
                        newpos.x -= 0.25f;
                        GameObject spellobj = Instantiate(spell_selection.proj, transform.position, Quaternion.identity);
                        spellobj.name = spell_selection.name;
                        spellobj.AddComponent<Emitter>().startinfo(spell_selection, mouse_pos);
                    }

                    if (spell_selection.type == 4)
                    {
                        Vector2 newpos = transform.position;
                        newpos.x -= 0.25f;
                        GameObject spellobj = Instantiate(spell_selection.proj, transform.position, Quaternion.identity);
                        spellobj.name = spell_selection.name;
                        spellobj.AddComponent<Fluid>().startinfo(spell_selection, mouse_pos);
                    }
                }
            }

        }

        //select a random spell
        if (Input.GetKeyDown(KeyCode.R))
        {
            // The second roll happens only on a repeat, so the same spell can still come up twice
            // in a row. With 7 spells the chance is 1/7 × 1/7 = 1/49.
            rollspell();
            if (select_spell_int == lastroll)
            {
                rollspell();
            }
            // Stores the final index so the next press steers away from it.
            lastroll = select_spell_int;
            spell_selection = pslog[select_spell_int];
            updatestaff(spell_selection);
            uispell.text = pslog[select_spell_int].name;
        }
        
        


    }

    void FixedUpdate()
    {
        if (manablock==false)
        {
            // This runs once per physics step. With the default 0.02 s fixed step, a manaregain of
            // 0.01 adds 0.5 mana per second.
            mana += manaregain;
        }
        
    }
    /// <summary>
    /// The checks are separate ifs, so when a name matches several keywords, the last one applied
    /// wins. "Lightningbolt" matches both "Lightning" and "Light", and both give yellow. The
    /// emission colour is set on the orbemit material asset, so every renderer that uses it changes
    /// too.
    /// </summary>
    void updatestaff(player_spell chc )
    {
        string checkname = chc.name;

        if (checkname.Contains("Fire"))
        {
            orbemit.SetColor("_EmissionColor", Color.red);
            _orb.color = Color.red;
            l_orb.color = Color.red;
        }
        if (checkname.Contains("Flame"))
        {
            orbemit.SetColor("_EmissionColor", Color.red);
            _orb.color = Color.red;
            l_orb.color = Color.red;
        }
        if (checkname.Contains("Ice"))
        {
            orbemit.SetColor("_EmissionColor", Color.cyan);
            _orb.color = Color.cyan;
            l_orb.color = Color.cyan;
        }
        if (checkname.Contains("Frost"))
        {
            orbemit.SetColor("_EmissionColor", Color.cyan);
            _orb.color = Color.cyan;
            l_orb.color = Color.cyan;
        }
        if (checkname.Contains("Water"))
        {
            orbemit.SetColor("_EmissionColor", Color.blue);
            _orb.color = Color.blue;
            l_orb.color = Color.blue;
        }
        if (checkname.Contains("Earth"))
        {
            orbemit.SetColor("_EmissionColor", Color.gray);
            _orb.color = Color.gray;
            l_orb.color = Color.gray;
        }
        if (checkname.Contains("Lightning"))
        {
            orbemit.SetColor("_EmissionColor", Color.yellow);
            _orb.color = Color.yellow;
            l_orb.color = Color.yellow;
        }
        if (checkname.Contains("Light"))
        {
            orbemit.SetColor("_EmissionColor", Color.yellow);
            _orb.color = Color.yellow;
            l_orb.color = Color.yellow;
        }
    }

    /// <summary>
    /// Rebuilds pslog with new spell objects and reapplies the staff colour for the current index.
    /// Unlike the R key handler, it leaves uispell's text as it was.
    /// </summary>
    public void rerollspells()
    {
        player_spell pdefaultspell = new player_spell("Firebolt", .1f, 15, 5f, GameObject.Find("firebolt"), 1, 1);
        player_spell pdefaultspell2 = new player_spell("FlameThrower", .05f, 2, 4f, GameObject.Find("firebolt"), 1, 2);
        player_spell pdefaultspell3 = new player_spell("Icebolt", .15f, 25, 2f, GameObject.Find("icebolt"), 2, 1);
        player_spell pdefaultspell4 = new player_spell("FrostBite", .05f, 1, 1.2f, GameObject.Find("icebolt"), 2, 2);
        player_spell pdefaultspell5 = new player_spell("WaterSpout", .05f, 1, 1f, GameObject.Find("water"), 0, 4);
        player_spell pdefaultspell6 = new player_spell("Lightningbolt", .33f, 45, 8f, GameObject.Find("lightningbolt"), 3, 1);
        player_spell pdefaultspell7 = new player_spell("Beam of Light", .8f, 60, 12f, GameObject.Find("lightbeam"), 3, 2);
        pslog = new player_spell[] {pdefaultspell, pdefaultspell2,pdefaultspell3, pdefaultspell4, pdefaultspell5
        ,pdefaultspell6, pdefaultspell7
        };
        spell_selection = pslog[select_spell_int];
        updatestaff(spell_selection);
    }
    void rollspell()
    {
        // The int overload of Random.Range excludes the maximum, so with 7 spells this yields 0 to
        // 6.
        select_spell_int = UnityEngine.Random.Range(0, pslog.Length);
    }
    /// <summary>
    /// Spawned Projectile, Emitter and Fluid components store a reference to the selected spell, so
    /// they share that instance with SpellControl.
    /// </summary>
    public class player_spell  //creates a new player spell object
    {

        public int dmg;
        public int effect;  //what effect does the spell have
        public int maxdamage;
        /// <summary>
        /// 1 and 3 fire once per click; 2 and 4 fire while the button is held. The value also picks
        /// Projectile (1), Emitter (2) or Fluid (4).
        /// </summary>
        public int type;
        public float cost;
        public string name;
        /// <summary>
        /// The only constructor always overwrites this default.
        /// </summary>
        public float speed = 5f;
        public GameObject proj;

        public player_spell(string sname, float scost, int smaxdamage, float sspeed, GameObject sproj, int _effect, int spelltype)
        {
            name = sname;
            cost = scost;
            maxdamage = smaxdamage;
            proj = sproj;
            speed = sspeed;
            type = spelltype;
            effect = _effect;
        }

    }

    public class enemy_spell  //creates a new enemy_spell object
    {
        private int dmg;
        private int cost;
        private int effect;
        private int level;
        private float speed;
        private string name;

        private enemy_spell(string sname, int scost, int slevel ) 
        {
            name = sname;
            cost = scost;
            level = slevel;
        }
    }
}
