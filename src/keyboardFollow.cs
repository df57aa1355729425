/// <summary>
/// Moves its object along world-aligned axes with the arrow keys, 0.1 units per frame.
/// </summary>
[System.Serializable]
public class keyboardFollow : UnityEngine.MonoBehaviour
{
    public float speed;

    public float keyboardX;

    public float keyboardY;

    public float keyboardSpeed;

    public keyboardFollow()
    {
        this.speed = 0.1f;
        this.keyboardSpeed = 20f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        UnityEngine.Vector3 dir = UnityEngine.Vector3.zero;
        // Keys are checked in the order up, down, right, left, and only the first one held counts,
        // so the object never moves diagonally.
        if (UnityEngine.Input.GetKey("up"))
        {
            dir = UnityEngine.Vector3.forward;
        }
        else if (UnityEngine.Input.GetKey("down"))
        {
            dir = UnityEngine.Vector3.back;
        }
        else if (UnityEngine.Input.GetKey("right"))
        {
            dir = UnityEngine.Vector3.right;
        }
        else if (UnityEngine.Input.GetKey("left"))
        {
            dir = UnityEngine.Vector3.left;
        }
        // The step is per frame and not scaled by deltaTime; e.g. at 60 frames per second the
        // object covers 6 units per second.
        this.transform.position = this.transform.position + (dir * this.speed);
    }

    public virtual void Main()
    {
    }
}
