// Stand-in for the Unity engine: the built-in components, 2D physics and scenes that the scripts use.
using System;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        private float clampedVolume = 1;

        public float volume
        {
            get => clampedVolume;
            set => clampedVolume = Math.Clamp(value, 0, 1);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    /// <summary>
    /// Empty here, so nothing moves or falls under it, unlike Unity, where a dynamic Rigidbody2D is
    /// moved by gravity and forces. It only marks which colliders Host checks for collisions.
    /// </summary>
    public class Rigidbody2D : Component
    {
    }

    // A circle as wide as its object.
    public class Collider2D : Component
    {
        internal float radius => transform.localScale.x / 2;

        internal bool Touches(Collider2D other)
        {
            float dx = transform.position.x - other.transform.position.x, dy = transform.position.y - other.transform.position.y;
            return dx * dx + dy * dy < (radius + other.radius) * (radius + other.radius);
        }
    }

    /// <summary>
    /// Carries no contact data, unlike Unity's Collision2D.
    /// </summary>
    public class Collision2D
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The nearest collider along the ray, passing over one that the ray starts inside.
        public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction, float distance)
        {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (Collider2D collider in Host.Live<Collider2D>())
            {
                float dx = collider.transform.position.x - origin.x, dy = collider.transform.position.y - origin.y;
                float along = dx * direction.x + dy * direction.y, across = dx * direction.y - dy * direction.x;
                float r = collider.radius, enter = along - (float)Math.Sqrt(r * r - across * across);
                if (dx * dx + dy * dy > r * r && across * across <= r * r && enter >= 0 && enter <= distance)
                {
                    distance = enter;
                    hit.collider = collider;
                }
            }
            return hit;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // The scene asked for loads at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.activeScene };
        }
    }
}
