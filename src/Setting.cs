/// <summary>
/// Holds the game's shared state: the player's Stats, skill prefabs and tuning values such as mana
/// costs and regeneration. It also holds references to the HUD sliders and cooldown images. Awake
/// marks the object to survive scene loads and finds the HUD elements by name, so those objects
/// must exist in the scene where it first wakes. Other scripts reach it with FindObjectOfType and
/// read playerStats from it. The CreatedCharacter preference decides when those stats are replaced
/// by a fresh mage.
/// </summary>
[System.Serializable]
public class Setting : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject ImpactPrefab;

    public UnityEngine.GameObject[] SkillPrefabs;

    public UnityEngine.UI.Image[] CooldownImgs;

    public UnityEngine.UI.Slider[] Sliders;

    public UnityEngine.UI.Image dmgImage;

    public Stats playerStats;

    public GameState state;

    public UnityEngine.GameObject player;

    public int manaCostFire;

    public float iceDecrease;

    public float cooldownIceBreath;

    public int manaCostIceBreath;

    public int manaRegVal;

    public float cooldownIceCircle;

    public int manaCostIceCircle;

    public float manaRegCD;

    public bool moving;

    public Setting()
    {
        this.manaCostFire = 15;
        this.manaCostIceBreath = 7;
        this.manaRegVal = 3;
        this.manaCostIceCircle = 35;
        this.manaRegCD = 1;
    }

    public virtual void Awake()
    {
        UnityEngine.Debug.Log("Setting START");
        UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
        // The order is fixed: slider 0 is health, 1 experience and 2 mana; cooldown image 0 is
        // fire, 1 ice and 2 breath.
        this.Sliders = new UnityEngine.UI.Slider[3];
        this.Sliders[0] = (UnityEngine.UI.Slider) UnityEngine.GameObject.Find("HealthSlider").GetComponent(typeof(UnityEngine.UI.Slider));
        this.Sliders[1] = (UnityEngine.UI.Slider) UnityEngine.GameObject.Find("XPSlider").GetComponent(typeof(UnityEngine.UI.Slider));
        this.Sliders[2] = (UnityEngine.UI.Slider) UnityEngine.GameObject.Find("ManaSlider").GetComponent(typeof(UnityEngine.UI.Slider));
        this.CooldownImgs = new UnityEngine.UI.Image[3];
        this.CooldownImgs[0] = (UnityEngine.UI.Image) UnityEngine.GameObject.Find("cdfire").GetComponent(typeof(UnityEngine.UI.Image));
        this.CooldownImgs[1] = (UnityEngine.UI.Image) UnityEngine.GameObject.Find("cdice").GetComponent(typeof(UnityEngine.UI.Image));
        this.CooldownImgs[2] = (UnityEngine.UI.Image) UnityEngine.GameObject.Find("cdbreath").GetComponent(typeof(UnityEngine.UI.Image));
        this.dmgImage = (UnityEngine.UI.Image) UnityEngine.GameObject.Find("DamageImage").GetComponent(typeof(UnityEngine.UI.Image));
        UnityEngine.Debug.Log(this.dmgImage == null);
        // This runs before the CreatedCharacter check, so it only refills HP on stats that are
        // kept.
        this.playerStats.HP = this.playerStats.maxHP;
        if (UnityEngine.PlayerPrefs.GetInt("CreatedCharacter") == 0)
        {
            // A new object replaces playerStats, so scripts that cached the old reference keep
            // reading the old values.
            this.playerStats = new Stats("mage");
            UnityEngine.PlayerPrefs.SetInt("CreatedCharacter", 1);
        }
        this.player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
        // Repeating the check every frame picks up a reset that ParseSetting makes after this
        // persistent object has already woken, since Awake runs only once.
        if (UnityEngine.PlayerPrefs.GetInt("CreatedCharacter") == 0)
        {
            this.playerStats = new Stats("mage");
            UnityEngine.PlayerPrefs.SetInt("CreatedCharacter", 1);
        }
        // State is forced to PLAYING every frame, so any other value put here lasts at most until
        // the next Update.
        this.state = GameState.PLAYING;
    }

    public virtual void Main()
    {
    }
}
