/*
 * Runs a timed area effect. The spawner sends SetDuration, SetPos and setDmg, and then Update
 * counts duration down each frame and destroys the object once it drops below zero. A one-second
 * cooldown gates OnTriggerStay. Update restarts it whenever it reaches zero, so enemies inside the
 * trigger are hit about once per second for 1.5 times the stored damage.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;

[Serializable]
public class AOEScript : MonoBehaviour
{
    public float duration = default(float);
    public float cooldown = default(float);
    public int damage = default(int);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Start()
    {
        cooldown = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void setDmg(float dmg)
    {
        // The float is truncated, so 80.9 is stored as 80, and the log line shows that stored
        // value.
        this.damage = (int)(dmg);
        UnityEngine.Debug.Log(RuntimeServices.op_Addition("ice circle's damage", damage.ToString()));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetDuration(float d)
    {
        duration = d;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetPos(Vector3 p)
    {
        transform.position = p;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Update()
    {
        if (!(duration >= 0))
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        // Hits can land only while cooldown is at or below zero, so a restart here opens the next
        // one-second wait.
        if (!(cooldown > 0))
        {
            cooldown = 1;
        }
        duration -= Time.deltaTime;
        cooldown -= Time.deltaTime;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnTriggerStay(Collider c)
    {
        if (c.gameObject.CompareTag("Enemy") && !(cooldown > 0))
        {
            // Example: damage 80 gives (int)(80 * 1.5f) = 120, sent to getHit on the enemy and on
            // every child of it.
            c.gameObject.BroadcastMessage("getHit", (int)(damage * 1.5f));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Main()
    {
    }
}
