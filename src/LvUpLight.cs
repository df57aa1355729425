/// <summary>
/// Runs a three-second light pulse that follows the player along the ground, rising for the first
/// half and fading for the second, then destroys itself.
/// </summary>
[System.Serializable]
public class LvUpLight : UnityEngine.MonoBehaviour
{
    public float duration;

    public float time;

    public UnityEngine.GameObject player;

    public LvUpLight()
    {
        this.duration = 3f;
    }

    public virtual void Start()
    {
        this.light.intensity = 0;
        this.player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
        if (this.time > this.duration)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else
        {
            if (this.player != null)
            {
                // The y offset cancels the player's height, so the light sits at y = 0.1 whatever
                // the player's altitude; e.g. a player at (3,2,5) gives (3,0.1,5).
                this.transform.position = this.player.transform.position + new UnityEngine.Vector3(0, 0.1f - this.player.transform.position.y, 0);
            }
            if (this.time < (this.duration * 0.5f))
            {
                // Intensity changes by 10 per second, so over 1.5 seconds it climbs by about 15
                // and then falls back by roughly the same amount.
                this.light.intensity = this.light.intensity + (UnityEngine.Time.deltaTime * 10);
            }
            else
            {
                this.light.intensity = this.light.intensity - (UnityEngine.Time.deltaTime * 10);
            }
            this.time += UnityEngine.Time.deltaTime;
        }
    }

    public virtual void Main()
    {
    }
}
