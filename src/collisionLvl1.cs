/// <summary>
/// Loads text3, which textGui follows with BossMap1, when a Player-tagged object enters this
/// trigger.
/// </summary>
[System.Serializable]
public class collisionLvl1 : UnityEngine.MonoBehaviour
{
    public collisionLvl1()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            UnityEngine.Application.LoadLevel("text3");
        }
    }

    public virtual void Main()
    {
    }
}
