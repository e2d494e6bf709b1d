// Stand-in for the Unity engine: Resources, Application, asset types, 2D physics, animation and the canvas.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> folders = new Dictionary<string, List<Object>>();

        // The one member beyond the engine's: it puts an asset under a path, as the project's Resources folders hold it.
        public static void Put(string path, Object asset)
        {
            if (!folders.ContainsKey(path)) folders[path] = new List<Object>();
            folders[path].Add(asset);
        }

        public static T[] LoadAll<T>(string path)
        {
            return folders.TryGetValue(path, out var assets) ? assets.OfType<T>().ToArray() : new T[0];
        }

        /// <summary>
        /// Unloads nothing and returns void in this stub; Unity's frees unreferenced assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "merchant-game"); }
        }
    }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public abstract class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    public static class Physics2D
    {
        public static void IgnoreCollision(Collider2D a, Collider2D b) { }
    }

    public static class LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>
        /// An unknown name is added as a new layer and gets an index in this stub, unlike Unity,
        /// which returns -1 for it.
        /// </summary>
        public static int NameToLayer(string name)
        {
            if (!layers.Contains(name)) layers.Add(name);
            return layers.IndexOf(name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class ScrollRect : Behaviour { }
}



namespace UnityEngine.EventSystems { internal static class Namespace { } }

namespace UnityEngine.Purchasing { internal static class Namespace { } }
