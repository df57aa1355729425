/// <summary>
/// Loads text2, which textGui follows with Level1, when a Player-tagged object enters this trigger.
/// </summary>
[System.Serializable]
public class collisionLib2 : UnityEngine.MonoBehaviour
{
    public collisionLib2()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            UnityEngine.Application.LoadLevel("text2");
        }
    }

    public virtual void Main()
    {
    }
}
