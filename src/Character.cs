/*
 * Drives a keyboard-controlled player. Start pulls stats, skill prefabs, sliders and cooldown
 * images from the scene's Setting object. Each frame, Update turns and moves from the input axes,
 * fades the damage flash and refreshes cooldown fills. It also regenerates mana, returns to the
 * title screen when HP is gone, and casts three skills on keys 1, 2 and 3 by instantiating prefabs
 * and configuring them with BroadcastMessage setters. getHit and expGain push HP and EXP into
 * their sliders. Lit rescales costs on level-up, and Evolve swaps this object for another prefab
 * carrying a copy of the stats.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript;

[Serializable]
public class Character : MonoBehaviour
{
    public bool FaceOnWall = default(bool);
    public Stats stats = default(Stats);
    public Animator anim = default(Animator);
    public GameObject[] skillPrefabs = new GameObject[] { };
    public UnityEngine.UI.Image[] cooldownImgs = new UnityEngine.UI.Image[] { };
    public UnityEngine.UI.Text text = default(UnityEngine.UI.Text);
    public GameObject[] cameras = new GameObject[] { };
    public int mana = 100;
    public int manaCostFire = 15;
    public float iceDecrease = default(float);
    public float cooldownIceBreath = default(float);
    public int manaCostIceBreath = 7;
    public int manaRegVal = 10;
    public float cooldownIceCircle = default(float);
    public int manaCostIceCircle = 35;
    /// <summary>
    /// Seconds left until the next mana tick; Update counts it down only while mana is below
    /// maxMana and resets it to 1 after each tick.
    /// </summary>
    public float manaRegCD = 1;
    public bool moving = default(bool);
    public GameObject LvUpLight = default(GameObject);
    [HideInInspector()]
    public float speed = default(float);
    public float turnSpeed = default(float);
    /// <summary>
    /// Remaining seconds before key 1 can cast again; because the cast sets it to 1, it doubles as
    /// the raw fill amount of coolImage.
    /// </summary>
    public float cooldown = default(float);
    public bool attack = default(bool);
    public Vector3 dest = default(Vector3);
    public bool locked = default(bool);
    public GameObject EvolvedForm = default(GameObject);
    public UnityEngine.UI.Slider HealthSlider = default(UnityEngine.UI.Slider);
    public UnityEngine.UI.Image DamageImage = default(UnityEngine.UI.Image);
    public float flashSpeed = 5f;
    public Color flashColor = new Color(1f, 0f, 0f, 0.1f);
    /// <summary>
    /// Raised by getHit and cleared at the end of the next Update, so the damage image is painted
    /// red for one frame and then fades.
    /// </summary>
    bool damaged = default(bool);
    bool didKill = default(bool);
    public UnityEngine.UI.Slider xpSlider = default(UnityEngine.UI.Slider);
    public UnityEngine.UI.Slider manaSlider = default(UnityEngine.UI.Slider);
    public bool onCD = default(bool);
    public UnityEngine.UI.Image coolImage = default(UnityEngine.UI.Image);
    public bool onCDIceB = default(bool);
    public UnityEngine.UI.Image iceBCD = default(UnityEngine.UI.Image);
    public bool onCDIceC = default(bool);
    public UnityEngine.UI.Image iceCCD = default(UnityEngine.UI.Image);
    /// <summary>
    /// Skill points: Start sets one and Lit adds one per level, while the per-skill point fields
    /// feed the damage formulas in Update.
    /// </summary>
    public int sPoint = 0;
    public int firePoint = default(int);
    public int iceBreathPoint = default(int);
    public int iceCirclePoint = default(int);
    Vector3 moveDirection = Vector3.zero;
    public Vector3 pos = default(Vector3);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Start()
    {
        UnityEngine.Debug.Log("CHARACTER START");
        anim = (Animator)GetComponentInChildren(typeof(Animator));
        turnSpeed = 160;
        speed = 7;
        attack = false;
        mana = stats.mana;
        dest = transform.position;
        // A Setting object must exist in the scene, since each of these lookups dereferences it
        // without a check.
        stats = ((Setting)UnityEngine.Object.FindObjectOfType(typeof(Setting))).playerStats;
        skillPrefabs = ((Setting)UnityEngine.Object.FindObjectOfType(typeof(Setting))).SkillPrefabs;
        pos = transform.position;
        Setting s = (Setting)UnityEngine.Object.FindObjectOfType(typeof(Setting));
        // Slider order is fixed by index: 0 health, 1 experience, 2 mana; cooldown images are 0
        // fire, 1 ice circle, 2 ice breath.
        HealthSlider = s.Sliders[0];
        xpSlider = s.Sliders[1];
        manaSlider = s.Sliders[2];
        HealthSlider.value = HealthSlider.maxValue = stats.maxHP;
        xpSlider.value = stats.EXP;
        cooldownImgs = s.CooldownImgs;
        iceCCD = cooldownImgs[1];
        iceBCD = cooldownImgs[2];
        coolImage = cooldownImgs[0];
        manaCostIceBreath = 7;
        sPoint = 1;
        FaceOnWall = false;
        cameras = new GameObject[2];
        manaRegVal = 10;
        DamageImage = s.dmgImage;
        // A GameObject named levelText with a Text component must exist, or this throws.
        text = (UnityEngine.UI.Text)GameObject.Find("levelText").GetComponent(typeof(UnityEngine.UI.Text));
        UnityEngine.Debug.Log(stats.level);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void getHit(int dmg)
    {
        // Flagging the hit lets the next Update flash the damage image.
        this.damaged = true;
        if (this.damaged)
        {
            stats.HP -= dmg;
            // HP can go negative here; Update restores it and loads the title screen on the next
            // frame it sees HP at or below zero.
            if (stats.HP <= 0)
                anim.SetTrigger("IsDead");
        }
        HealthSlider.value = stats.HP;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void expGain()
    {
        this.didKill = true;
        if (this.didKill)
        {
            // EXP itself is not changed here; this only copies the current stats.EXP into the
            // slider.
            this.xpSlider.value = stats.EXP;
        }
        this.didKill = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Update()
    {
        text.text = RuntimeServices.op_Addition("Level: ", stats.level);
        // Vertical input is forward speed in units per second and horizontal is turn rate in
        // degrees per second. For example, full forward at 7 units/s with a 0.016 s frame moves
        // about 0.11 units.
        float translation = Input.GetAxis("Vertical") * speed;
        float rotation = Input.GetAxis("Horizontal") * turnSpeed;
        // The walking state is decided before the deltaTime scaling, so it reflects the raw input.
        anim.SetBool("Walking", translation != 0 || rotation != 0);
        translation *= Time.deltaTime;
        rotation *= Time.deltaTime;
        if (this.damaged)
        {
            this.DamageImage.color = Color.red;
        }
        else
        {
            this.DamageImage.color = Color.Lerp(this.DamageImage.color, Color.clear, this.flashSpeed * Time.deltaTime);
        }
        this.damaged = false;
        transform.Translate(0, 0, translation);
        transform.Rotate(0, rotation, 0);
        // Each fill divides by that skill's cooldown length. For example, an ice circle with 7.5
        // of its 10 seconds left shows 0.75, and a ready skill is forced to a full fill below.
        coolImage.fillAmount = cooldown;
        iceBCD.fillAmount = cooldownIceBreath / 0.25f;
        iceCCD.fillAmount = cooldownIceCircle / 10;
        if (!(cooldown > 0))
        {
            this.onCD = false;
            coolImage.fillAmount = 1;
        }
        if (!(cooldownIceBreath > 0))
        {
            this.onCDIceB = false;
            iceBCD.fillAmount = 1;
        }
        if (!(cooldownIceCircle > 0))
        {
            this.onCDIceC = false;
            iceCCD.fillAmount = 1;
        }
        // Adds manaRegVal once per second and clamps to the cap. With max 100, mana 95 and regen
        // 10, the tick gives 105, which becomes 100.
        if (stats.mana < stats.maxMana)
        {
            this.manaRegCD -= Time.deltaTime;
            if (!(this.manaRegCD > 0))
            {
                stats.mana += manaRegVal;
                this.manaRegCD = 1;
            }
            if (stats.mana >= stats.maxMana)
            {
                stats.mana = stats.maxMana;
            }
        }
        if (stats.HP <= 0)
        {
            // HP is refilled before leaving the scene, so the stats object does not stay in its
            // dead state.
            stats.HP = stats.maxHP;
            Application.LoadLevel("titleScreen");
        }
        // Cast on key press only. Example damage: at level 2 with one ice circle point, 60 + 40 +
        // 22 = 122, which AOEScript then scales to 183 per hit.
        if (Input.GetKeyDown("3") && !(cooldownIceCircle > 0) && stats.mana >= manaCostIceCircle)
        {
            cooldownIceCircle = 10;
            stats.mana -= manaCostIceCircle;
            GameObject iceCircle = (GameObject)Instantiate(skillPrefabs[3]);
            iceCircle.BroadcastMessage("SetDuration", 5f);
            // The effect is placed 4 units in front of the player and lasts 5 seconds.
            iceCircle.BroadcastMessage("SetPos", transform.position + transform.forward * 4);
            iceCircle.BroadcastMessage("setDmg", 60 + 20 * stats.level + iceCirclePoint * 2 * 11);
        }
        // GetKey lets a held key recast each time the 1-second cooldown expires. Example damage at
        // level 1 with no fire points: 60 + 3 * 8 + 0 = 84.
        if (Input.GetKey("1") && !(cooldown > 0) && stats.mana >= manaCostFire)
        {
            cooldown = 1;
            anim.SetFloat("Cooldown", 0.4f);
            GameObject fb = (GameObject)Instantiate(skillPrefabs[0]);
            fb.tag = "PlayerSkill";
            fb.BroadcastMessage("setDir", transform.forward);
            fb.BroadcastMessage("setPos", transform.position + new Vector3(0, 0.5f, 0));
            fb.BroadcastMessage("setSpeed", 65);
            fb.BroadcastMessage("setDmg", 60 + 3 * (stats.level + 7) + firePoint * 10);
            stats.mana -= manaCostFire;
        }
        // The first frame of a press spawns the ice breath. While the key stays held afterwards,
        // mana is still spent and the 0.25 s cooldown restarts, but no object is spawned.
        if (Input.GetKeyDown("2"))
        {
            if (stats.mana >= manaCostIceBreath && !(cooldownIceBreath > 0))
            {
                stats.mana -= manaCostIceBreath;
                cooldownIceBreath = 0.25f;
                GameObject ib = (GameObject)Instantiate(skillPrefabs[2]);
                ib.tag = "PlayerSkill";
                // Example: level 1 with no ice breath points gives 40 + 10 + 0 = 50.
                ib.BroadcastMessage("setDmg", 40 + 10 * stats.level + iceBreathPoint * 2 * 2);
                ib.transform.position = transform.position + Vector3.up + (transform.forward * 0.5f);
                ib.transform.forward = transform.forward;
            }
        }
        else if (Input.GetKey("2") && !(cooldownIceBreath > 0) && stats.mana >= manaCostIceBreath)
        {
            stats.mana -= manaCostIceBreath;
            cooldownIceBreath = 0.25f;
        }
        manaSlider.value = stats.mana;
        // The animator's Cooldown parameter is counted down here, and the attack animation is
        // switched off once it reaches zero.
        anim.SetFloat("Cooldown", anim.GetFloat("Cooldown") - Time.deltaTime);
        if (!(anim.GetFloat("Cooldown") > 0))
        {
            anim.SetBool("Attack", false);
        }
        // Timers only count down while positive, so they stop just at or below zero rather than
        // drifting further negative.
        if (!(this.cooldownIceBreath <= 0))
        {
            this.cooldownIceBreath -= Time.deltaTime;
        }
        if (!(cooldown <= 0))
        {
            cooldown -= Time.deltaTime;
        }
        if (!(this.cooldownIceCircle <= 0))
        {
            this.cooldownIceCircle -= Time.deltaTime;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void MeleeAttack(GameObject enemy)
    {
        // Only clears the attack flag; the enemy argument is not used.
        this.attack = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Lit()
    {
        // The level-up light spawns just above the player.
        GameObject lup = (GameObject)Instantiate(this.LvUpLight);
        lup.transform.position = transform.position + Vector3.up * 0.1f;
        // Refills both bars and resets their maxima to the new caps.
        HealthSlider.value = HealthSlider.maxValue = stats.maxHP;
        manaSlider.value = manaSlider.maxValue = stats.maxMana;
        // Costs are rebuilt from the level each time, while regeneration accumulates. At level 3:
        // fire 24, ice breath 7 + (int)5.4 = 12, ice circle 55, and regen grows by (int)4.5 = 4.
        manaCostFire = 15 + stats.level * 3;
        manaCostIceBreath = 7 + (int)(stats.level * 1.8f);
        manaCostIceCircle = 35 + (stats.level + 1) * 5;
        manaRegVal += (int)(stats.level * 1.5f);
        sPoint++;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Evolve()
    {
        // Clearing EvolvedForm makes evolution happen at most once, and the new prefab must carry
        // a Character component or the stats assignment throws.
        if (EvolvedForm != null)
        {
            GameObject newForm = (GameObject)Instantiate(EvolvedForm);
            ((Character)newForm.GetComponent(typeof(Character))).stats = new Stats(stats);
            EvolvedForm = null;
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.isStatic)
        {
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnTriggerExit(Collider col)
    {
        if (col.gameObject.isStatic)
        {
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Main()
    {
    }
}
