/// <summary>
/// Drives a test enemy that creeps forward and loses health on contact with the player. Update
/// turns current over max health into a fraction and sets the HPBar inset width to that fraction
/// times 100 pixels. OnCollisionEnter subtracts 50 for each touch by the Player-tagged object and
/// destroys the enemy once health falls below 1.
/// </summary>
[System.Serializable]
public class enemyCube : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIText HPCounter;

    public UnityEngine.GUITexture HPBar;

    public float enemyCurrentHP;

    public float enemyMaxHP;

    public float enemyHPLength;

    public float percentHP;

    public enemyCube()
    {
    }

    public virtual void Start()
    {
        this.enemyMaxHP = 100f;
        this.enemyCurrentHP = 100f;
    }

    public virtual void Update()
    {
        this.percentHP = this.enemyCurrentHP / this.enemyMaxHP;
        UnityEngine.Debug.Log(this.percentHP);
        // e.g. 50 of 100 HP gives 0.5 and a bar 50 pixels wide.
        this.enemyHPLength = this.percentHP * 100;
        // Rect is a struct, so the inset is copied, edited and assigned back for the change to
        // take effect.
        UnityEngine.Rect inset = this.HPBar.guiTexture.pixelInset;
        inset.width = this.enemyHPLength;
        this.HPBar.guiTexture.pixelInset = inset;
        // Moving by deltaTime along local z gives one unit per second.
        this.transform.Translate(0, 0, UnityEngine.Time.deltaTime);
        UnityEngine.Debug.Log(UnityEngine.Time.deltaTime);
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            this.enemyCurrentHP -= 50;
            UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("percent: ", this.percentHP), "total: "), this.enemyMaxHP), "now: "), this.enemyCurrentHP));
            // Starting from 100, the second touch takes HP to 0 and removes the enemy.
            if (this.enemyCurrentHP < 1)
            {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }

    public virtual void Main()
    {
        this.percentHP = 1;
    }
}
