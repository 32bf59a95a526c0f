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
        // True on the frame a tap ends inside the rectangle (GUI pixels, y from the top).
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Runtime.guiButtons.Add(new Runtime.GuiButton { rect = position, style = style });
            if (!Runtime.touch.HasValue || Runtime.touch.Value.phase != TouchPhase.Ended) return false;
            Vector2 p = Runtime.touch.Value.position;
            return position.Contains(new Vector2(p.x, Screen.height - p.y));
        }
    }

    // Placed by its transform's x and y in viewport units (0 to 1).
    public sealed class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }
}
