// Stand-in for the Unity engine's built-in components and assets (not the engine itself), with only
// the members that src/ and the example call. Nothing is drawn and there is no physics solver:
// contacts reach the scripts as messages that the host sends (GameObject.SendMessage).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect textureRect;
        public float pixelsPerUnit;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, textureRect = rect, pixelsPerUnit = pixelsPerUnit };
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
        public Vector2[] uv;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
        public bool flipX;
    }

    public class Camera : Behaviour
    {
        const float ScreenWidth = 1920, ScreenHeight = 1080;

        public float orthographicSize = 5;

        /// <summary>The enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Component c in Host.live)
                {
                    if (c is Camera cam && cam.enabled && !cam.destroyed && cam.tag == "MainCamera" && cam.gameObject.activeInHierarchy) return cam;
                }
                return null;
            }
        }

        /// <summary>A screen pixel onto the plane position.z in front of the orthographic camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            float x = (position.x / ScreenWidth * 2 - 1) * orthographicSize * ScreenWidth / ScreenHeight;
            float y = (position.y / ScreenHeight * 2 - 1) * orthographicSize;
            return new Vector3(at.x + x, at.y + y, at.z + position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / ScreenWidth, position.y / ScreenHeight, position.z);
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position => transform.position;

        public void MovePosition(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    /// <summary>A contact with the other object, as the host sends it.</summary>
    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;

        public Collision2D(Collider2D other) { collider = other; }
    }

    public static class Physics2D
    {
        /// <summary>There is no solver here: the host decides which contacts it sends.</summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) { }
    }
}
