// Stand-in of the Unity engine (not Unity): log, application paths, resources, attributes and the plain
// components that only keep their state (renderer, material, collider, text mesh, IMGUI).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public enum SystemLanguage
    {
        Japanese = 22,
    }

    public static class Application
    {
        /// <summary>A folder of this machine; a host or a test may point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-persistent");

        /// <summary>As in the editor: Assets/StreamingAssets of the project, here beside the program.</summary>
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets");

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.Japanese; }
        }

        /// <summary>The scene asked for last; the stand-in records it and loads nothing.</summary>
        public static int loadedLevel { get; private set; }

        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            loadedLevelName = null;
        }

        public static void LoadLevel(string name)
        {
            loadedLevel = -1;
            loadedLevelName = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return new AsyncOperation { isDone = true, progress = 1 };
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public byte[] bytes { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>The folder that Resources.Load reads: Resources/ beside the program.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { isDone = true, progress = 1 };
        }

        /// <summary>
        /// The asset at path, named without its extension as in Unity: a prefab from its view file (.prefab.json),
        /// an image (.png) as a texture, else a text asset (.txt, .json, .bytes); null when there is none.
        /// </summary>
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset) && asset)
            {
                return asset;
            }
            string file = Path.Combine(root, path);
            if (File.Exists(file + ".prefab.json"))
            {
                asset = View.Build(File.ReadAllText(file + ".prefab.json"));
            }
            else if (File.Exists(file + ".png"))
            {
                Texture2D texture = new Texture2D(0, 0);
                texture.LoadImage(File.ReadAllBytes(file + ".png"));
                asset = texture;
            }
            else
            {
                foreach (string ext in new[] { ".txt", ".json", ".bytes" })
                {
                    if (File.Exists(file + ext))
                    {
                        byte[] bytes = File.ReadAllBytes(file + ext);
                        asset = new TextAsset { bytes = bytes, text = new StreamReader(new MemoryStream(bytes), true).ReadToEnd() };
                        break;
                    }
                }
            }
            if (asset != null)
            {
                asset.name = Path.GetFileName(path);
                loaded[path] = asset;
            }
            return asset;
        }

        /// <summary>The asset at path as a T; an image asked for as a sprite comes as a sprite of it.</summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset = Load(path);
            if (typeof(T) == typeof(Sprite) && asset is Texture2D)
            {
                return (T)(Object)new Sprite { name = asset.name };
            }
            return asset as T;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public static class LayerMask
    {
        private static readonly string[] builtinLayers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>The number of a built-in layer; -1 for any other name.</summary>
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(builtinLayers, layerName);
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public static class Screen
    {
        public static int width = 1136;
        public static int height = 640;
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public sealed class GUILayoutOption
    {
    }

    /// <summary>Immediate-mode GUI with nothing drawn and nobody to click: each control hands back its value.</summary>
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginVertical()
        {
        }

        public static void EndVertical()
        {
        }

        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }

        public static bool Toggle(bool value, GUIContent content)
        {
            return value;
        }

        public static void Label(GUIContent content, params GUILayoutOption[] options)
        {
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static float HorizontalSlider(float value, float leftValue, float rightValue)
        {
            return Mathf.Clamp(value, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
        }
    }
}

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Takes the image's size from its PNG or JPEG header; no pixels are kept. False for other data.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                return true;
            }
            for (int i = 2; data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + ((data[i + 2] << 8) | data[i + 3]))
            {
                if (data[i + 1] == 0xC0 || data[i + 1] == 0xC2)
                {
                    height = (data[i + 5] << 8) | data[i + 6];
                    width = (data[i + 7] << 8) | data[i + 8];
                    return true;
                }
            }
            return false;
        }
    }
}
