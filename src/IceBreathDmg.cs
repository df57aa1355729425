/// <summary>
/// Deals ramping damage to anything on the opposing side that stays inside the breath's trigger,
/// hitting at most once per half-second tick. setDmg sets the starting damage and caps growth at
/// twice that value. Each tick, Update adds a tenth of the cap until the cap is reached, and
/// OnTriggerStay sends getHit only while the cooldown is at or below zero.
/// </summary>
[System.Serializable]
public class IceBreathDmg : UnityEngine.MonoBehaviour
{
    public float cooldown;

    public int baseDamage;

    public int damage;

    public int maxDamage;

    public IceBreathDmg()
    {
    }

    public virtual void Awake()
    {
        this.cooldown = 0;
        this.baseDamage = 10;
    }

    public virtual void setDmg(int dmg)
    {
        this.damage = dmg;
        UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("breath dmg", dmg));
        // With dmg 10 the cap is 20, and each tick adds parseInt(2.0) = 2: 10, 12, ... 20.
        this.maxDamage = dmg * 2;
        UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("ice damage: ", this.damage.ToString()));
    }

    public virtual void OnTriggerStay(UnityEngine.Collider c)
    {
        string tag = null;
        // The side comes from this object's own tag: PlayerSkill hits Enemy and EnemySkill hits
        // Player.
        if (this.gameObject.CompareTag("PlayerSkill"))
        {
            tag = "Enemy";
        }
        else if (this.gameObject.CompareTag("EnemySkill"))
        {
            tag = "Player";
        }
        if (c.gameObject.CompareTag(tag) && this.cooldown <= 0)
        {
            c.gameObject.BroadcastMessage("getHit", this.damage);
        }
    }

    public virtual void Update()
    {
        if (this.cooldown <= 0)
        {
            if (this.damage < this.maxDamage)
            {
                this.damage += UnityScript.Lang.UnityBuiltins.parseInt(this.maxDamage * 0.1f);
            }
            // Because the counter is reset to 0.5 in the same step that grows the damage,
            // OnTriggerStay sees a non-positive cooldown only in the short window before the next
            // Update.
            this.cooldown = 0.5f;
        }
        this.cooldown -= UnityEngine.Time.deltaTime;
    }

    public virtual void Main()
    {
    }
}
