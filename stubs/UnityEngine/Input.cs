// Stand-in of the Unity engine (not Unity): input that a host or a test feeds (keys, mouse, touches).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        Escape = 27,
        Mouse0 = 323,
    }

    public static class Input
    {
        private static readonly List<Touch> touchList = new List<Touch>();
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition;

        public static int touchCount
        {
            get { return touchList.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touchList[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key) && !lastKeys.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !keys.Contains(key) && lastKeys.Contains(key);
        }

        /// <summary>Stand-in feed: the touches of the coming frames.</summary>
        public static void SetTouches(params Touch[] feed)
        {
            touchList.Clear();
            touchList.AddRange(feed);
        }

        /// <summary>Stand-in feed: a key held down or let go.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        /// <summary>Stand-in feed: the mouse's position and whether its button 0 (the key Mouse0) is held.</summary>
        public static void SetMouse(Vector3 position, bool down)
        {
            mousePosition = position;
            SetKey(KeyCode.Mouse0, down);
        }

        internal static void EndFrame()
        {
            lastKeys.Clear();
            lastKeys.UnionWith(keys);
        }
    }
}
