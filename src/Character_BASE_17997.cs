/*
 * Moves the player toward clicked destinations and casts skills at given points. Awake builds a
 * fresh "mage" Stats and takes skill prefabs from the scene's Setting. Update slides the object
 * toward dest at a fixed speed and counts down the animator and skill cooldowns. SetDestination,
 * the CastSkill methods and MeleeAttack are entry points that set the target or spawn and
 * configure prefabs through BroadcastMessage.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class Character_BASE_17997 : MonoBehaviour
{
    public Stats stats = default(Stats);
    public Animator anim = default(Animator);
    public GameObject[] skillPrefabs = new GameObject[] { };
    public int HP = 500;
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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void getHit(int dmg)
    {
        // Damage lowers the local HP field, not stats.HP.
        this.HP -= dmg;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Update()
    {
        Vector3 step;
        // Moves speed units per second along the unit direction, and the last step is clamped. For
        // example, with dest 0.05 away, speed 5 and a 0.02 s frame, moveVal would be 0.1, so the
        // exact 0.05 remainder is used and the object lands on dest, which ends movement.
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
        // Targets within 0.6 units do not change dest, but the character still turns to face them.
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
        // Setting the target's y to zero makes the character face the point at ground height. The
        // turn happens before the cooldown check, so it still faces the target while the skill is
        // cooling down.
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
        // No cooldown or cost applies; the area prefab is placed at the given point for 5 seconds.
        transform.LookAt(p + new Vector3(0, -p.y, 0));
        GameObject Spell = (GameObject)Instantiate(skillPrefabs[3]);
        Spell.BroadcastMessage("SetDuration", 5f);
        Spell.BroadcastMessage("SetPos", p);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CastSkill3(Vector3 p)
    {
        transform.LookAt(p + new Vector3(0, -p.y + 0.2f, 0));
        GameObject iceball = (GameObject)Instantiate(skillPrefabs[2]);
        iceball.tag = "PlayerSkill";
        // Damage comes from stats.spAttack, and the ball starts one unit above the character,
        // aimed at the target point 0.1 units off the ground.
        iceball.BroadcastMessage("SetDamage", stats.spAttack);
        iceball.transform.position = transform.position + Vector3.up;
        iceball.transform.LookAt(p + new Vector3(0, -p.y + 0.1f, 0));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Lit()
    {
        GameObject lup = (GameObject)Instantiate(this.LvUpLight);
        lup.transform.position = transform.position + Vector3.up * 0.1f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Evolve()
    {
        // Evolution happens once, and the evolved prefab must have a Character component to
        // receive a Stats built from this one.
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
