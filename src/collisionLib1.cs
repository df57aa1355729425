/// <summary>
/// Loads the book scene, which textGui follows with text1, when a Player-tagged object enters this
/// trigger.
/// </summary>
[System.Serializable]
public class collisionLib1 : UnityEngine.MonoBehaviour
{
    public collisionLib1()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            UnityEngine.Application.LoadLevel("book");
        }
    }

    public virtual void Main()
    {
    }
}
