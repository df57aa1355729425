/// <summary>
/// Runs the story text screens: it fills the screen with a texture and, on any key press, loads the
/// scene that follows the current one. The mapping is text0 to Library, book to text1, text1 to
/// Library2, text2 to Level1, text3 to BossMap1, text4 to Level 3, text5 to russia, text6 to
/// desert, text7 to desert2 and win to titleScreen. In any other scene a key press does nothing.
/// </summary>
[System.Serializable]
public class textGui : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin customSkin;

    public UnityEngine.Texture img;

    public textGui()
    {
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.customSkin;
        // The checks are separate ifs rather than else-if, but only the one matching the current
        // scene name can be true.
        if (UnityEngine.Input.anyKeyDown)
        {
            if (UnityEngine.Application.loadedLevelName == "text0")
            {
                UnityEngine.Application.LoadLevel("Library");
            }
            if (UnityEngine.Application.loadedLevelName == "book")
            {
                UnityEngine.Application.LoadLevel("text1");
            }
            if (UnityEngine.Application.loadedLevelName == "text1")
            {
                UnityEngine.Application.LoadLevel("Library2");
            }
            if (UnityEngine.Application.loadedLevelName == "text2")
            {
                UnityEngine.Application.LoadLevel("Level1");
            }
            if (UnityEngine.Application.loadedLevelName == "text3")
            {
                UnityEngine.Application.LoadLevel("BossMap1");
            }
            if (UnityEngine.Application.loadedLevelName == "text4")
            {
                UnityEngine.Application.LoadLevel("Level 3");
            }
            if (UnityEngine.Application.loadedLevelName == "text5")
            {
                UnityEngine.Application.LoadLevel("russia");
            }
            if (UnityEngine.Application.loadedLevelName == "text6")
            {
                UnityEngine.Application.LoadLevel("desert");
            }
            if (UnityEngine.Application.loadedLevelName == "text7")
            {
                UnityEngine.Application.LoadLevel("desert2");
            }
            if (UnityEngine.Application.loadedLevelName == "win")
            {
                UnityEngine.Application.LoadLevel("titleScreen");
            }
        }
        // The texture is drawn after the input check and covers the whole screen on every GUI
        // pass.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.img);
    }

    public virtual void Main()
    {
    }
}
