/// <summary>
/// Draws a full-screen background and seven level buttons. Each button loads the story text scene
/// that comes before its level, and textGui then moves on to the level itself. Every button is a
/// tenth of the screen in each dimension, and the buttons sit on a grid in quarter-screen steps.
/// </summary>
[System.Serializable]
public class levelSelectScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin customSkin;

    public UnityEngine.Texture img;

    public levelSelectScript()
    {
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.customSkin;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.img);
        // Each button is centred on a quarter-width column by subtracting half its width; e.g. on
        // a 1920x1080 screen the first button spans x 384 to 576 at y 270. Integer division rounds
        // the quarter down before it is multiplied.
        int divider = 4;
        // The first row, a quarter of the way down, holds levels 1 to 3.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / divider - UnityEngine.Screen.width / 20, UnityEngine.Screen.height / divider, UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 10), "1 -- Library"))
        {
            // Level 1 starts from text0, while the level 2 button jumps straight to text2, past
            // the book and text1 screens.
            UnityEngine.Application.LoadLevel("text0");
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / divider * 2 - UnityEngine.Screen.width / 20, UnityEngine.Screen.height / divider, UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 10), "2 -- Hallways"))
        {
            UnityEngine.Application.LoadLevel("text2");
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / divider * 3 - UnityEngine.Screen.width / 20, UnityEngine.Screen.height / divider, UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 10), "3 -- Atrium"))
        {
            UnityEngine.Application.LoadLevel("text3");
        }
        // The second row, at half height, holds levels 4 to 6.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / divider - UnityEngine.Screen.width / 20, UnityEngine.Screen.height / divider * 2, UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 10), "4 -- Dungeon"))
        {
            UnityEngine.Application.LoadLevel("text4");
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / divider * 2 - UnityEngine.Screen.width / 20, UnityEngine.Screen.height / divider * 2, UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 10), "5 -- Arctic"))
        {
            UnityEngine.Application.LoadLevel("text5");
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / divider * 3 - UnityEngine.Screen.width / 20, UnityEngine.Screen.height / divider * 2, UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 10), "6 -- Desert"))
        {
            UnityEngine.Application.LoadLevel("text6");
        }
        // The last button is centred at half width on a third row, three quarters of the way down
        // the screen.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - UnityEngine.Screen.width / 20, UnityEngine.Screen.height / divider * 3, UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 10), "7 -- Fight"))
        {
            UnityEngine.Application.LoadLevel("text7");
        }
    }

    public virtual void Main()
    {
    }
}
