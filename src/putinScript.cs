/// <summary>
/// Counts down five seconds, then removes its own object, activates the assigned character and boss
/// bar objects, and moves the character to a fixed position. Destroy takes effect at the end of the
/// frame, so the remaining lines of that Update still run.
/// </summary>
[System.Serializable]
public class putinScript : UnityEngine.MonoBehaviour
{
    public float countDown;

    public UnityEngine.GameObject Char2Prefab;

    public UnityEngine.GameObject bossBar;

    public putinScript()
    {
    }

    public virtual void Start()
    {
        this.countDown = 5;
    }

    public virtual void Update()
    {
        this.countDown -= UnityEngine.Time.deltaTime;
        UnityEngine.Debug.Log(this.countDown);
        if (this.countDown <= 0)
        {
            UnityEngine.Object.Destroy(this.gameObject);
            this.Char2Prefab.gameObject.SetActive(true);
            this.bossBar.gameObject.SetActive(true);
            this.Char2Prefab.transform.position = new UnityEngine.Vector3(-12.59f, 1.8f, -9.37f);
        }
    }

    public virtual void Main()
    {
    }
}
