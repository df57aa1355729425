/// <summary>
/// Keeps a breath effect attached in front of the player while key 2 is held. It removes the effect
/// when the key is released or when the shared player stats drop below the breath's mana cost.
/// Start tags every direct child transform as PlayerSkill and caches the Character and the Setting
/// object's playerStats. Update then re-finds the Player-tagged object every frame to copy its
/// facing and place the effect.
/// </summary>
[System.Serializable]
public class IceBreath : UnityEngine.MonoBehaviour
{
    public int cooldown;

    public UnityEngine.Vector3 dir;

    public Skill skill;

    public Stats stats;

    public Character character;

    public IceBreath()
    {
    }

    public virtual void Start()
    {
        // Iterating a transform yields only its direct children; each one is coerced to Transform
        // before its tag is set, so damage scripts on the children count as the player's side.
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.transform);
        while (enumerator.MoveNext())
        {
            object child = enumerator.Current;
            if (!(child is UnityEngine.Transform))
            {
                child = Boo.Lang.Runtime.RuntimeServices.Coerce(child, typeof(UnityEngine.Transform));
            }
            UnityEngine.Transform childTransform = (UnityEngine.Transform) child;
            childTransform.tag = "PlayerSkill";
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, childTransform);
        }
        this.character = (Character) UnityEngine.Object.FindObjectOfType(typeof(Character));
        this.stats = ((Setting) UnityEngine.Object.FindObjectOfType(typeof(Setting))).playerStats;
        UnityEngine.Debug.Log(this.stats.mana);
        UnityEngine.Debug.Log(this.character.manaCostIceBreath);
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyUp("2"))
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else
        {
            UnityEngine.Debug.Log(this.stats.mana);
            this.cooldown = (int) (this.cooldown - UnityEngine.Time.deltaTime);
            this.transform.forward = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.forward;
            // Places the effect one unit above the player's origin and half a unit ahead along the
            // copied facing; e.g. a player at (0,0,0) facing +Z puts it at (0,1,0.5).
            this.transform.position = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform.position + UnityEngine.Vector3.up + (this.transform.forward * 0.5f);
            // The cost compared here is the one held on Character, not the manaCostIceBreath field
            // on Setting.
            if (this.stats.mana < this.character.manaCostIceBreath)
            {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }

    public virtual void Main()
    {
    }
}
