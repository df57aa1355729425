/// <summary>
/// Component with no behaviour; attaching it has no effect at runtime.
/// </summary>
[System.Serializable]
public class RayScript : UnityEngine.MonoBehaviour
{
    public RayScript()
    {
    }

    public virtual void Main()
    {
    }
}
