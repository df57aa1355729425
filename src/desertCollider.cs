/// <summary>
/// Springs a one-time ambush. The first time the player enters the trigger, twenty enemies are
/// spawned, aimed at the player and given 1000 HP. After that, Update waits until no Enemy-tagged
/// objects remain, then spawns the Ferry prefab once at a fixed spot. The trap and created flags
/// make each step happen only once per component.
/// </summary>
[System.Serializable]
public class desertCollider : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject EnemyPrefab;

    public UnityEngine.GameObject boat;

    public UnityEngine.GameObject Ferry;

    public int i;

    public bool trap;

    public int headCount;

    public bool allDead;

    public bool created;

    public desertCollider()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (!this.trap)
            {
                this.i = 0;
                while (this.i < 20)
                {
                    // Spawn points lie at ground level, with x from 31 to 34 and z from -26 to 24,
                    // because integer Random.Range excludes its maximum.
                    UnityEngine.GameObject enemy = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(this.EnemyPrefab, new UnityEngine.Vector3(UnityEngine.Random.Range(31, 35), 0, UnityEngine.Random.Range(-26, 25)), this.transform.rotation);
                    ((EnemyScript) enemy.GetComponent(typeof(EnemyScript))).target = col.gameObject;
                    ((EnemyScript) enemy.GetComponent(typeof(EnemyScript))).HP = 1000;
                    this.i++;
                }
                this.trap = true;
                // The printed count includes any Enemy-tagged objects already in the scene, not
                // just the new ones.
                UnityEngine.MonoBehaviour.print(UnityEngine.GameObject.FindGameObjectsWithTag("Enemy").Length);
            }
        }
    }

    public virtual void Start()
    {
        this.headCount = 0;
    }

    public virtual void Update()
    {
        // Counting every Enemy-tagged object means all other enemies in the scene must also be
        // gone before the ferry appears.
        if (UnityEngine.GameObject.FindGameObjectsWithTag("Enemy").Length == 0 && this.trap)
        {
            if (!this.created)
            {
                this.boat = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(this.Ferry);
                this.boat.transform.position = new UnityEngine.Vector3(-28, 0, -9);
                this.created = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
