// Stand-in of the Unity engine (not Unity): the 3D scene's camera and light as plain components. The camera maps
// points to the viewport with a flat projection around its position; no physics engine, a raycast only meets boxes.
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
        /// <summary>
        /// The nearest enabled box collider of an active object in the layer mask that the ray passes through: an
        /// axis-aligned box at the object's position plus its center, its size times the object's scale.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float nearest = maxDistance;
            foreach (GameObject go in Runner.AllGameObjects())
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                Vector3 scale = go.transform.lossyScale;
                Vector3 min = go.transform.position + Vector3.Scale(scale, box.center) - Vector3.Scale(scale, box.size) / 2;
                Vector3 max = min + Vector3.Scale(scale, box.size);
                float near = 0, far = nearest;
                if (Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far) && Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
                    && Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far) && (hitInfo.collider == null || near < nearest))
                {
                    nearest = near;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Narrows the ray's span [near, far] to where it lies between the box's sides on one axis.</summary>
        private static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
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
