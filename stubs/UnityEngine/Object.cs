// Stand-in for the Unity engine: objects, components, behaviours and their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                copy.components.Add(component.CopyTo(copy));
            }
            return copy;
        }

        // It goes at the end of the frame; null is passed over there.
        public static void Destroy(GameObject gameObject)
        {
            // Takes only a GameObject, unlike Unity's Object.Destroy, which can also remove a
            // single component.
            Host.toDestroy.Add(gameObject);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new Transform();

        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no behaviour has is passed over silently, unlike Unity's default,
            // which reports that the message had no receiver.
            foreach (Component component in components.ToArray())
            {
                (component as MonoBehaviour)?.Call(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.FindAll(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            // A shallow copy: reference fields still point where the original's did. Unity's
            // Instantiate instead redirects references into the copied object so that they point
            // to the copy.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    /// <summary>
    /// A plain class here, not a Component as in Unity, so GetComponent&lt;Transform&gt;() gives
    /// null. It has no parent or children.
    /// </summary>
    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Nothing in the game rotates.
        public Vector3 TransformDirection(Vector3 direction)
        {
            return direction;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Host.coroutines.RemoveAll(c => c.routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Host.coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            Host.coroutines.RemoveAll(c => c.owner == this);
        }

        // Messages are found by name, private or not; what they throw is logged and the game goes on.
        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float wait;

        internal void Resume()
        {
            frame = Host.frame;
            try
            {
                if (routine.MoveNext())
                {
                    wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            Host.coroutines.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
