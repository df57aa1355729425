/*
 * Drives the player from the keyboard. Awake sets up stats and skill prefabs. Each frame, Update
 * turns and moves from the input axes. Key 4 drops an area effect ahead, holding key 1 fires a
 * ball every 0.5 seconds, and key 3 spawns an ice ball on each press. When HP runs out, getHit
 * tells the scene's UIScript to change game state and loads the GameOver scene.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using UnityScript;

[Serializable]
public class Character_LOCAL_17997 : MonoBehaviour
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
    public int spacing = 1;
    Vector3 moveDirection = Vector3.zero;
    public Vector3 pos = default(Vector3);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Awake()
    {
        anim = (Animator)GetComponentInChildren(typeof(Animator));
        // Turn rate is degrees per second and speed is units per second, both scaled by deltaTime
        // in Update.
        turnSpeed = 60;
        speed = 7;
        attack = false;
        dest = transform.position;
        stats = new Stats("mage");
        skillPrefabs = ((Setting)UnityEngine.Object.FindObjectOfType(typeof(Setting))).SkillPrefabs;
        pos = transform.position;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void getHit(int dmg)
    {
        // Reaching zero or below reports state -1 to the UIScript and then loads GameOver; a
        // UIScript must exist in the scene.
        stats.HP -= dmg;
        if (stats.HP <= 0)
        {
            ((UIScript)UnityEngine.Object.FindObjectOfType(typeof(UIScript))).SetGameState(-1);
            Application.LoadLevel("GameOver");
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Update()
    {
        float translation = Input.GetAxis("Vertical") * speed;
        float rotation = Input.GetAxis("Horizontal") * turnSpeed;
        translation *= Time.deltaTime;
        rotation *= Time.deltaTime;
        transform.Translate(0, 0, translation);
        transform.Rotate(0, rotation, 0);
        // No cooldown or mana check applies, so every press of 4 spawns another 5-second area 4
        // units ahead.
        if (Input.GetKeyDown("4"))
        {
            GameObject iceBreath = (GameObject)Instantiate(skillPrefabs[3]);
            iceBreath.BroadcastMessage("SetDuration", 5f);
            iceBreath.BroadcastMessage("SetPos", transform.position + transform.forward * 4);
        }
        if (Input.GetKey("1"))
        {
            // The 0.5 s cooldown limits a held key 1 to two casts per second, each carrying the
            // flat dmg value.
            if (cooldown <= 0)
            {
                cooldown = 0.5f;
                anim.SetFloat("Cooldown", 0.4f);
                GameObject fb = (GameObject)Instantiate(skillPrefabs[0]);
                fb.BroadcastMessage("setDir", transform.forward);
                fb.BroadcastMessage("setPos", transform.position + new Vector3(0, 0.5f, 0));
                fb.BroadcastMessage("setDmg", dmg);
            }
        }
        // Each press spawns an ice ball half a unit ahead and one unit up, facing the player's
        // forward direction and using stats.spAttack for damage.
        if (Input.GetKeyDown("3"))
        {
            GameObject iceball = (GameObject)Instantiate(skillPrefabs[2]);
            iceball.tag = "PlayerSkill";
            iceball.BroadcastMessage("SetDamage", stats.spAttack);
            iceball.transform.position = transform.position + Vector3.up + (transform.forward * 0.5f);
            iceball.transform.forward = transform.forward;
        }
        anim.SetFloat("Cooldown", anim.GetFloat("Cooldown") - Time.deltaTime);
        if (!(anim.GetFloat("Cooldown") > 0))
        {
            anim.SetBool("Attack", false);
        }
        // Counting stops once cooldown reaches zero, so the next key 1 cast is allowed right away.
        if (!(cooldown <= 0))
        {
            cooldown -= Time.deltaTime;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void MeleeAttack(GameObject enemy)
    {
        // Sends the flat dmg value to getHit on the enemy and its children.
        enemy.BroadcastMessage("getHit", dmg);
        this.attack = false;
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
        // Evolution happens once, and the evolved prefab must carry a Character component to take
        // the copied stats.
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
