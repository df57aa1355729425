// Stand-in for the Unity 4.6 engine (not Unity's code): the UI components that src/ uses; nothing is drawn.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value, maxValue = 1;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
