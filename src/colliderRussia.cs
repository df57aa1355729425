/// <summary>
/// Loads text6, the story screen that textGui leads on to desert, when a Player-tagged object
/// enters this trigger.
/// </summary>
[System.Serializable]
public class colliderRussia : UnityEngine.MonoBehaviour
{
    public colliderRussia()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            UnityEngine.Application.LoadLevel("text6");
        }
    }

    public virtual void Main()
    {
    }
}
