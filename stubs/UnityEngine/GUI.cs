// Stand-in for the Unity engine: immediate-mode GUI buttons, styles and GUI texts (nothing is drawn).
using System;

namespace UnityEngine
{
    [Serializable]
    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
    }

    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public static class GUI
    {
        // True on the frame a touch that began inside the rectangle ends inside it (GUI pixels, y
        // from the top).
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Runtime.guiButtons.Add(new Runtime.GuiButton { rect = position, style = style });
            if (!Runtime.touch.HasValue || Runtime.touch.Value.phase != TouchPhase.Ended || !Runtime.touchStart.HasValue) return false;
            Vector2 p = Runtime.touch.Value.position, s = Runtime.touchStart.Value;
            return position.Contains(new Vector2(p.x, Screen.height - p.y)) && position.Contains(new Vector2(s.x, Screen.height - s.y));
        }
    }

    // Placed by its transform's x and y in viewport units (0 to 1).
    public sealed class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }
}
