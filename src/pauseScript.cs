/// <summary>
/// Shows Resume and Quit buttons after Escape is pressed, splitting the screen into two halves 400
/// pixels tall and centred vertically. Resume hides the buttons; Quit hides them and loads
/// titleScreen. The flag only shows or hides the buttons and does not stop game time.
/// </summary>
[System.Serializable]
public class pauseScript : UnityEngine.MonoBehaviour
{
    public bool pause;

    public pauseScript()
    {
    }

    public virtual void Start()
    {
        this.pause = false;
    }

    public virtual void Update()
    {
        // GetKey is true on every frame the key is down, so holding Escape keeps the menu shown,
        // and pressing it again never hides it.
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
        {
            this.pause = true;
        }
    }

    public virtual void OnGUI()
    {
        if (this.pause)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, UnityEngine.Screen.height / 2 - 200, UnityEngine.Screen.width / 2, 400), "Resume"))
            {
                this.pause = false;
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2 - 200, UnityEngine.Screen.width / 2, 400), "Quit"))
            {
                this.pause = false;
                UnityEngine.Application.LoadLevel("titleScreen");
            }
        }
    }

    public virtual void Main()
    {
    }
}
