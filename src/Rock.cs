/// <summary>
/// Moves a projectile at constant speed along a set direction for up to seven seconds. When it
/// touches the opposing side, it spawns an impact effect, sends getHit with its damage and destroys
/// itself. Position, damage, speed and direction come only from the setPos, setDmg, setSpeed and
/// setDir calls, so speed and direction stay zero until those are made.
/// </summary>
[System.Serializable]
public class Rock : UnityEngine.MonoBehaviour
{
    public float speed;

    public UnityEngine.Vector3 dir;

    public int dmg;

    public float duration;

    public Rock()
    {
    }

    public virtual void Start()
    {
        this.duration = 7;
    }

    public virtual void setPos(UnityEngine.Vector3 pos)
    {
        this.transform.position = pos;
    }

    public virtual void setDmg(int dmg)
    {
        this.dmg = dmg;
        UnityEngine.Debug.Log(dmg);
    }

    public virtual void setSpeed(float spd)
    {
        this.speed = spd;
        UnityEngine.Debug.Log(this.speed);
    }

    public virtual void setDir(UnityEngine.Vector3 newDir)
    {
        this.dir = newDir;
    }

    public virtual void Update()
    {
        if (this.duration <= 0)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        // Dividing by the direction's magnitude normalises it, so the rock covers speed units per
        // second whatever length dir has; e.g. dir (0,0,4) at speed 8 moves 8 units per second. A
        // zero-length dir gives non-finite positions.
        this.transform.position = this.transform.position + this.speed * this.dir * UnityEngine.Time.deltaTime / this.dir.magnitude;
        this.duration -= UnityEngine.Time.deltaTime;
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider c)
    {
        string target = null;
        // Any tag other than PlayerSkill, including an untagged rock, makes the Player the target.
        if (this.tag == "PlayerSkill")
        {
            target = "Enemy";
        }
        else
        {
            target = "Player";
        }
        // The impact effect comes from the Setting object's ImpactPrefab and is placed through its
        // SetPos, so a Setting must exist in the scene when a hit lands.
        if (c.gameObject.CompareTag(target))
        {
            ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(((Setting) UnityEngine.Object.FindObjectOfType(typeof(Setting))).ImpactPrefab)).BroadcastMessage("SetPos", this.transform.position);
            c.gameObject.BroadcastMessage("getHit", this.dmg);
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
