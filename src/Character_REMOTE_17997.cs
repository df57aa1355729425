/*
 * Moves the player toward clicked destinations while keeping health and experience bars up to
 * date. Awake builds "mage" stats and fills the sliders. playerGetHit and expGain write new values
 * into them, and Update flashes a translucent red damage image and fades it out before moving the
 * object toward dest. SetDestination and the CastSkill methods aim the character and spawn skill
 * prefabs configured through BroadcastMessage.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using UnityScript;

[Serializable]
public class Character_REMOTE_17997 : MonoBehaviour
{
    public Stats stats = default(Stats);
    public Animator anim = default(Animator);
    public GameObject[] skillPrefabs = new GameObject[] { };
    public int HP = 500;
    public int maxHP = 500;
    public int dmg = 100;
    public bool moving = default(bool);
    public GameObject LvUpLight = default(GameObject);
    [HideInInspector()]
    public float speed = default(float);
    public float turnSpeed = default(float);
    public float cooldown = default(float);
    public bool attack = default(bool);
    public Vector3 dest = default(Vector3);
    public bool locked = default(bool);
    public GameObject EvolvedForm = default(GameObject);
    public UnityEngine.UI.Slider HealthSlider = default(UnityEngine.UI.Slider);
    public UnityEngine.UI.Image DamageImage = default(UnityEngine.UI.Image);
    public float flashSpeed = 5f;
    public Color flashColor = new Color(1f, 0f, 0f, 0.1f);
    bool damaged = default(bool);
    bool didKill = default(bool);
    public UnityEngine.UI.Slider xpSlider = default(UnityEngine.UI.Slider);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Awake()
    {
        anim = (Animator)GetComponentInChildren(typeof(Animator));
        turnSpeed = 2;
        speed = 5;
        attack = false;
        dest = transform.position;
        stats = new Stats("mage");
        skillPrefabs = ((Setting)UnityEngine.Object.FindObjectOfType(typeof(Setting))).SkillPrefabs;
        // Both sliders are used without a lookup, so they must already be assigned on the
        // component before Awake runs.
        HealthSlider.value = HealthSlider.maxValue = stats.maxHP;
        xpSlider.value = stats.EXP;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void playerGetHit(int dmg)
    {
        // The flag makes the next Update show flashColor, and the health bar then shows the
        // reduced stats.HP.
        this.damaged = true;
        if (this.damaged)
        {
            stats.HP -= dmg;
        }
        HealthSlider.value = stats.HP;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void expGain()
    {
        this.didKill = true;
        if (this.didKill)
        {
            // Only mirrors stats.EXP into the slider; EXP is not changed here.
            this.xpSlider.value = stats.EXP;
        }
        this.didKill = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Update()
    {
        // The flash shows for one frame and then fades with t = flashSpeed * deltaTime. At 5 and
        // 0.02 s, that is 0.1, so each frame moves 10% of the remaining way to clear.
        if (this.damaged)
        {
            this.DamageImage.color = flashColor;
        }
        else
        {
            this.DamageImage.color = Color.Lerp(this.DamageImage.color, Color.clear, this.flashSpeed * Time.deltaTime);
        }
        this.damaged = false;
        Vector3 step;
        // Steps at speed units per second toward dest; a step longer than the remaining gap is cut
        // to the gap, so the object stops exactly on dest.
        if (transform.position != dest)
        {
            step = dest - transform.position;
            Vector3 moveVal = step * (1 / step.magnitude) * speed * Time.deltaTime;
            if (!(step.magnitude >= moveVal.magnitude))
            {
                moveVal = step;
            }
            transform.position += moveVal;
        }
        anim.SetFloat("Cooldown", anim.GetFloat("Cooldown") - Time.deltaTime);
        if (!(anim.GetFloat("Cooldown") > 0))
        {
            anim.SetBool("Attack", false);
        }
        if (!(cooldown <= 0))
        {
            cooldown -= Time.deltaTime;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetDestination(Vector3 dest)
    {
        // Destinations within 0.6 units are ignored for movement, but the character still turns
        // toward them.
        if (Vector3.Distance(dest, transform.position) > 0.6f) this.dest = dest;
        transform.LookAt(dest);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void MeleeAttack(GameObject enemy)
    {
        enemy.BroadcastMessage("getHit", dmg);
        this.attack = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CastSkill1(Vector3 pos)
    {
        // The character faces the target at ground height before the cooldown check. It then casts
        // at most once per 0.5 s, with the fireball direction taken as the vector from the
        // character to the point.
        transform.LookAt(pos + new Vector3(0, -pos.y, 0));
        if (!(cooldown <= 0))
        {
            return;
        }
        cooldown = 0.5f;
        anim.SetFloat("Cooldown", 0.4f);
        GameObject fireball = (GameObject)Instantiate(skillPrefabs[0]);
        fireball.BroadcastMessage("setDir", pos - transform.position);
        fireball.BroadcastMessage("setPos", transform.position);
        fireball.BroadcastMessage("setDmg", dmg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CastSkill4(Vector3 p)
    {
        // No cooldown applies; the area prefab is placed at the point for 5 seconds.
        transform.LookAt(p + new Vector3(0, -p.y, 0));
        GameObject Spell = (GameObject)Instantiate(skillPrefabs[3]);
        Spell.BroadcastMessage("SetDuration", 5f);
        Spell.BroadcastMessage("SetPos", p);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CastSkill3(Vector3 p)
    {
        // The ice ball starts one unit above the character, aimed at the target 0.1 units off the
        // ground, and its damage comes from stats.spAttack.
        transform.LookAt(p + new Vector3(0, -p.y + 0.2f, 0));
        GameObject iceball = (GameObject)Instantiate(skillPrefabs[2]);
        iceball.tag = "PlayerSkill";
        iceball.BroadcastMessage("SetDamage", stats.spAttack);
        iceball.transform.position = transform.position + Vector3.up;
        iceball.transform.LookAt(p + new Vector3(0, -p.y + 0.1f, 0));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Lit()
    {
        GameObject lup = (GameObject)Instantiate(this.LvUpLight);
        lup.transform.position = transform.position + Vector3.up * 0.1f;
        // After a level-up the health bar is refilled and its maximum is raised to the current
        // maxHP.
        HealthSlider.value = HealthSlider.maxValue = stats.maxHP;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Evolve()
    {
        // Evolution runs at most once, and the new prefab must have a Character component or the
        // stats copy throws.
        if (EvolvedForm != null)
        {
            GameObject newForm = (GameObject)Instantiate(EvolvedForm);
            ((Character)newForm.GetComponent(typeof(Character))).stats = new Stats(stats);
            EvolvedForm = null;
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Main()
    {
    }
}
