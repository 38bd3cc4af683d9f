// Stand-in for the Unity engine (UnityEngine): the immediate GUI records what each frame draws
// (rects in screen pixels from the top left, window offsets applied), and Button and Toggle answer
// a click inside them that frame. GUITexture and GUIText elements, and GUILayer's hit test.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name;

        public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
    }

    public class GUISkin : Object
    {
        public GUIStyle box = "box", button = "button", label = "label", window = "window", toggle = "toggle";
    }

    public class GUIElement : Behaviour
    {
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Rect pixelInset;

        /// <summary>On screen in pixels from the bottom left: the viewport position times the
        /// screen size, plus the inset.</summary>
        public Rect ScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Vector2 pixelOffset;
        public Material material = new Material("font");
    }

    public class GUILayer : Behaviour
    {
        /// <summary>The shown GUITexture under the screen point, or null.</summary>
        public GUIElement HitTest(Vector3 screenPosition) => Engine.Live().Select(g => g.guiTexture)
            .LastOrDefault(t => t != null && t.enabled && t.ScreenRect().Contains(new Vector2(screenPosition.x, screenPosition.y)));
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public class Item
        {
            public string kind, text, window;
            public Rect rect;
            public bool on;
        }

        public static int depth;
        static List<Item> drawing = new List<Item>();
        static Vector2 offset;
        static string window;
        static Vector2? click;

        /// <summary>What the last frame drew, in order.</summary>
        public static IReadOnlyList<Item> drawn { get; private set; } = new List<Item>();

        internal static void Reset()
        {
            drawn = new List<Item>();
            drawing = new List<Item>();
            depth = 0;
        }

        internal static void Begin()
        {
            drawing = new List<Item>();
            offset = new Vector2(0, 0);
            window = null;
            click = Input.GetMouseButtonDown(0) ? new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) : (Vector2?)null;
        }

        internal static void End() => drawn = drawing;

        static Item Draw(string kind, Rect rect, string text)
        {
            var item = new Item { kind = kind, rect = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height), text = text, window = window };
            drawing.Add(item);
            return item;
        }

        static bool Clicked(Item item)
        {
            if (click == null || !item.rect.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static void Label(Rect position, string text) => Draw("label", position, text);
        public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, text);
        public static void Label(Rect position, Texture image) => Draw("image", position, image?.name);
        public static void Box(Rect position, string text) => Draw("box", position, text);
        public static bool Button(Rect position, string text) => Clicked(Draw("button", position, text));
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Clicked(Draw("button", position, image?.name));

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            var item = Draw("toggle", position, text);
            if (Clicked(item)) value = !value;
            item.on = value;
            return value;
        }

        /// <summary>Draws the window and calls its function with rects relative to it.</summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Draw("window", clientRect, text);
            var (oldOffset, oldWindow) = (offset, window);
            offset = new Vector2(clientRect.x, clientRect.y);
            window = text;
            try
            {
                func(id);
            }
            finally
            {
                (offset, window) = (oldOffset, oldWindow);
            }
            return clientRect;
        }
    }
}
