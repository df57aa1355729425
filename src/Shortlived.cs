/// <summary>
/// Stores a duration set through SetDuration. While the duration is positive, Update counts it down
/// by the frame's deltaTime; once it has run out, the object is destroyed.
/// </summary>
[System.Serializable]
public class Shortlived : UnityEngine.MonoBehaviour
{
    public float duration;

    public Shortlived()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void SetDuration(float d)
    {
        this.duration = d;
    }

    public virtual int Update()
    {
        if (this.duration > 0)
        {
            this.duration -= UnityEngine.Time.deltaTime;
            return 0;
        }
        else
        {
            UnityEngine.Object.Destroy(this.gameObject);
            return 0;
        }
    }

    public virtual void Main()
    {
    }
}
