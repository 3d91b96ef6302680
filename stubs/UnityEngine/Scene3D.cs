// Stand-in of the Unity engine (not Unity): the 3D scene's camera and light as plain components. The camera maps
// points to the viewport with a flat projection around its position; no physics engine, so a raycast hits nothing.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>Half the height of the view in world units; the width follows the screen's aspect.</summary>
        public float orthographicSize = 5f;

        private Vector3 Size
        {
            get { return new Vector3(orthographicSize * 2 * Screen.width / Screen.height, orthographicSize * 2, 1); }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x / Size.x + 0.5f, d.y / Size.y + 0.5f, d.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - 0.5f) * Size.x, (position.y - 0.5f) * Size.y, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 0)), new Vector3(0, 0, 1));
        }
    }

    public class Light : Behaviour
    {
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }

    public class Sprite : Object
    {
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class FormerlySerializedAs : Attribute
    {
        public FormerlySerializedAs(string oldName)
        {
        }
    }
}
