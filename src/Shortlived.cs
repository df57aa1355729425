/// <summary>
/// Stores a duration set through SetDuration. While the duration is positive, Update overwrites it
/// with the last frame's deltaTime. Nothing here destroys the object.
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
        if (this.duration > (float) 0)
        {
            this.duration = UnityEngine.Time.deltaTime;
            return 0;
        }
        else
        {
            return 0;
        }
    }

    public virtual void Main()
    {
    }
}
