/// <summary>
/// Loads the text7 story scene when an object tagged Player enters this trigger; every other object
/// is ignored.
/// </summary>
[System.Serializable]
public class collisionDesert : UnityEngine.MonoBehaviour
{
    public collisionDesert()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            UnityEngine.Application.LoadLevel("text7");
        }
    }

    public virtual void Main()
    {
    }
}
