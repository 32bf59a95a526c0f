// Stand-in for the Unity engine: touch input, the mouse simulated from the first touch, and keys.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount { get { return Runtime.touch.HasValue ? 1 : 0; } }
        public static Touch GetTouch(int index) { return Runtime.touch.Value; }
        public static Vector3 mousePosition { get { return Runtime.mousePosition; } }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Runtime.keyDown == key; }
    }
}
