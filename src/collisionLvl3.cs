/// <summary>
/// Loads text5, which textGui follows with russia, when a Player-tagged object enters this trigger.
/// </summary>
[System.Serializable]
public class collisionLvl3 : UnityEngine.MonoBehaviour
{
    public collisionLvl3()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            UnityEngine.Application.LoadLevel("text5");
        }
    }

    public virtual void Main()
    {
    }
}
