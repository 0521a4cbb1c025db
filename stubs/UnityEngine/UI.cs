// Plain stand-in of the Unity engine's UI: only the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(50 / 255f, 50 / 255f, 50 / 255f, 1);
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }
}
