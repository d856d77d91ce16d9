// Stand-in for the game engine: GUI textures and texts, and the immediate GUI that OnGUI draws.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class GUISkin : Object { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        /// <summary>Its transform's x and y as fractions of the screen, plus pixelInset, in pixels from the bottom left.</summary>
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);

        public bool HitTest(Vector2 screenPosition) => GetScreenRect().Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
        public Vector2 pixelOffset;
    }

    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
        {
            var m = GUI.matrix;
            GUI.matrix = new Matrix4x4
            {
                scale = new Vector3(scale.x * m.scale.x, scale.y * m.scale.y, m.scale.z),
                offset = new Vector3(pivot.x + scale.x * (m.offset.x - pivot.x), pivot.y + scale.y * (m.offset.y - pivot.y), m.offset.z),
            };
        }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static GUISkin skin;
        internal static string owner;
        internal static Vector2? click;

        /// <summary>Host: a click in screen pixels from the top left; buttons see it in the next frame.</summary>
        public static void Click(float x, float y) => click = new Vector2(x, y);

        public static void DrawTexture(Rect position, Texture image) => Engine.drawn.Add((owner, image?.name));

        public static bool Button(Rect position, Texture image) => Pressed(position, "button " + image?.name);

        public static bool Button(Rect position, string text) => Pressed(position, "button " + (text != "" ? text : skin?.name));

        static bool Pressed(Rect r, string label)
        {
            Engine.drawn.Add((owner, label));
            var a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0));
            var b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
            return click is Vector2 p && new Rect(a.x, a.y, b.x - a.x, b.y - a.y).Contains(p);
        }
    }
}
