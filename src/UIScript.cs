/// <summary>
/// Keeps the game state number that Portal sets to 1. At start it caches the player, the player's
/// Character component and the Setting's player stats. Start needs a Player-tagged object with a
/// Character and a Setting in the scene; OnGUI draws nothing.
/// </summary>
[System.Serializable]
public class UIScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject player;

    public int gameState;

    public UnityEngine.UI.Image fireImg;

    public UnityEngine.UI.Image iceImg;

    public UnityEngine.UI.Image iceImgCircle;

    public UnityEngine.UI.Image skillPoint;

    public bool skillBoxOn;

    public float cooldown;

    public UnityEngine.Texture[] textureArray;

    public Stats stats;

    public Character character;

    public UIScript()
    {
    }

    public virtual void Start()
    {
        this.stats = ((Setting) UnityEngine.Object.FindObjectOfType(typeof(Setting))).playerStats;
        this.player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        // The state starts at 0, and SetGameState stores any integer without checking it.
        this.gameState = 0;
        this.skillBoxOn = false;
        this.character = (Character) this.player.GetComponent(typeof(Character));
    }

    public virtual void SetGameState(int s)
    {
        this.gameState = s;
    }

    public virtual void OnGUI()
    {
    }

    public virtual void Main()
    {
    }
}
