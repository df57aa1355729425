/// <summary>
/// Makes sure a persistent Setting object exists when a scene starts. If no object tagged Setting
/// is found, it clears the CreatedCharacter preference and instantiates SettingPrefab.
/// </summary>
[System.Serializable]
public class ParseSetting : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject SettingPrefab;

    public Stats playerStats;

    public ParseSetting()
    {
    }

    public virtual void Awake()
    {
        UnityEngine.Debug.Log("PARSE SETTING START");
        this.playerStats.HP = this.playerStats.maxHP;
        UnityEngine.GameObject settingData = UnityEngine.GameObject.FindGameObjectWithTag("Setting");
        if (settingData == null)
        {
            // Setting the flag to 0 makes Setting build fresh mage stats, either in its Awake or
            // in its next Update.
            UnityEngine.PlayerPrefs.SetInt("CreatedCharacter", 0);
            UnityEngine.Object.Instantiate(this.SettingPrefab);
        }
    }

    public virtual void Main()
    {
    }
}
