// Stand-in for the Unity engine: the host's part, which Unity does itself (frames, keys, scenes, prefabs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static bool hasQuit;

        internal static int frame;
        internal static string activeScene;
        internal static string sceneToLoad;
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<GameObject> toDestroy = new List<GameObject>();

        private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // A prefab is not live: Find does not see it, and no message reaches it.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Press(KeyCode key)
        {
            Input.next = key;
        }

        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            touching.Clear();
            PlayerPrefs.values.Clear();
            activeScene = null;
            sceneToLoad = null;
            Input.next = null;
            hasQuit = false;
            frame = 0;
        }

        /// <summary>
        /// One frame runs in a fixed order: Start for each new behaviour, one collision pass,
        /// Update, coroutines, destroys, then any scene load. Unity instead checks 2D physics in
        /// its own fixed steps, which can run zero or several times in a frame.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Input.down = Input.next;
            Input.next = null;

            MonoBehaviour waiting;
            while ((waiting = Live<MonoBehaviour>().Find(b => !b.started)) != null)
            {
                waiting.started = true;
                waiting.Call("Start", null);
            }

            Collide();

            // Every behaviour gets Update, since nothing here can be disabled; Unity skips
            // disabled behaviours and inactive objects.
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                behaviour.Call("Update", null);
            }

            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.frame < frame && coroutines.Contains(coroutine) && (coroutine.wait -= deltaTime) <= 0)
                {
                    coroutine.Resume();
                }
            }

            toDestroy.ForEach(Remove);
            toDestroy.Clear();

            if (sceneToLoad != null)
            {
                objects.Where(o => !o.kept).ToList().ForEach(Remove);
                activeScene = sceneToLoad;
                sceneToLoad = null;
                scenes[activeScene]();
            }
            frame++;
        }

        internal static List<T> Live<T>()
        {
            return objects.SelectMany(o => o.components).OfType<T>().ToList();
        }

        private static void Remove(GameObject gameObject)
        {
            if (objects.Remove(gameObject))
            {
                coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
                gameObject.SendMessage("OnDestroy");
            }
        }

        // OnCollisionEnter2D goes to both objects when their colliders begin to overlap and one has a Rigidbody2D.
        private static void Collide()
        {
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<Collider2D> colliders = Live<Collider2D>();
            foreach (Collider2D body in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null))
            {
                foreach (Collider2D other in colliders.Where(c => c != body && c.Touches(body)))
                {
                    if (now.Add((body, other)) && !touching.Contains((body, other)))
                    {
                        body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
                        other.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
                    }
                }
            }
            touching = now;
        }
    }
}
