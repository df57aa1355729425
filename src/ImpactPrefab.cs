/// <summary>
/// Shows a brief jittering impact effect at a position given through SetPos, which Rock sends by
/// BroadcastMessage right after instantiating it. Each frame the object is placed within 0.05 units
/// of that point on every axis. It is destroyed once its 0.1-second duration runs out.
/// </summary>
[System.Serializable]
public class ImpactPrefab : UnityEngine.MonoBehaviour
{
    public float duration;

    public UnityEngine.Vector3 position;

    public ImpactPrefab()
    {
    }

    public virtual void Start()
    {
        this.duration = 0.1f;
    }

    public virtual void SetPos(UnityEngine.Vector3 pos)
    {
        this.position = pos;
    }

    public virtual void Update()
    {
        if (this.duration < 0)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        this.transform.position = this.position + new UnityEngine.Vector3(UnityEngine.Random.Range(-0.05f, 0.05f), UnityEngine.Random.Range(-0.05f, 0.05f), UnityEngine.Random.Range(-0.05f, 0.05f));
        this.duration -= UnityEngine.Time.deltaTime;
    }

    public virtual void Main()
    {
    }
}
