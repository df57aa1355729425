/// <summary>
/// Acts as a scene exit. Its capsule collider is made a trigger, and anything entering it sets the
/// UIScript game state to 1.
/// </summary>
[System.Serializable]
public class Portal : UnityEngine.MonoBehaviour
{
    public Portal()
    {
    }

    public virtual void Start()
    {
    UnityEngine.CapsuleCollider collider = (UnityEngine.CapsuleCollider) this.gameObject.GetComponent(typeof(UnityEngine.CapsuleCollider));
    // A CapsuleCollider is required on the same object; Start and Unlock both only switch it to a
    // trigger.
    collider.isTrigger = true;
    }

    public virtual void Unlock()
    {
    UnityEngine.CapsuleCollider collider = (UnityEngine.CapsuleCollider) this.gameObject.GetComponent(typeof(UnityEngine.CapsuleCollider));
    collider.isTrigger = true;
    }

    /// <summary>
    /// Takes no collider parameter, so any object entering triggers the state change, not only the
    /// player.
    /// </summary>
    public virtual void OnTriggerEnter()
    {
    ((UIScript) UnityEngine.Object.FindObjectOfType(typeof(UIScript))).SetGameState(1);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
