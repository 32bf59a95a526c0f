// Stand-in for the Unity engine: the orthographic camera, the screen, sprites and renderers (nothing is drawn).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                // Returns the camera of the first tagged object whether or not that camera is
                // enabled, while Unity's Camera.main takes only an enabled camera.
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>()) return g.GetComponent<Camera>();
                return null;
            }
        }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        // Screen pixels (origin bottom left) to the world; screen z is the distance from the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 480 by 800 pixels in this stub, unlike Unity, where width and height report the
        /// actual screen or window size.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 800; } }
        public static bool showCursor = true;
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Bounds bounds { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
            Vector3 center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0);
            return new Sprite { name = texture.name, bounds = new Bounds(center, size) };
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        // The sprite's bounds scaled by the object, at its position.
        public Bounds bounds
        {
            get
            {
                Sprite sprite = this is SpriteRenderer s ? s.sprite : null;
                Bounds local = sprite != null ? sprite.bounds : new Bounds();
                return new Bounds(transform.position + Vector3.Scale(local.center, transform.lossyScale), Vector3.Scale(local.size, transform.lossyScale));
            }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }
}
