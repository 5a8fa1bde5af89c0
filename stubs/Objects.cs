// Stand-in for the Unity engine (not Unity's code): the objects, components and behaviours that the
// scripts in src/ call, with only the members that they use and that the start needs to build scenes.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Takes a game object and its children out of the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        public GameObject parent;
        public List<GameObject> children = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public Transform transform;
        internal bool keep;

        public GameObject(string name, GameObject parent = null, bool active = true)
        {
            this.name = name;
            this.parent = parent;
            activeSelf = active;
            parent?.children.Add(this);
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (parent == null || parent.activeInHierarchy); }
        }

        public string path
        {
            get { return parent == null ? name : parent.path + "/" + name; }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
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
            return default(T);
        }

        /// <summary>
        /// Looks on this object, then depth first through its children, hidden ones included.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < children.Count; i++)
            {
                found = children[i].GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// Calls the named method on every behaviour of this object, as a tap's OnMouseDown.
        /// </summary>
        public void SendMessage(string method)
        {
            foreach (Component component in components.ToArray())
            {
                (component as MonoBehaviour)?.Message(method)?.Invoke();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Turns by the given degrees about the object's own axes.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            rotation = rotation * Quaternion.Euler(x, y, z);
        }

        public Transform GetChild(int index)
        {
            return gameObject.children[index].transform;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal System.Action update;

        internal System.Action Message(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return info == null ? null : (System.Action)info.CreateDelegate(typeof(System.Action), this);
        }

        /// <summary>
        /// Runs the enumerator at once up to its first yield; the frame loop resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
        }

        /// <summary>
        /// Stops only the coroutine that runs this very enumerator.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.RemoveAll(c => c.owner == this);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = Message(methodName), due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.owner == this);
        }
    }

    /// <summary>
    /// Plays nothing: each Play and Stop is noted by the object's path for the text view.
    /// </summary>
    public class AudioSource : Component
    {
        public void Play()
        {
            Engine.played.Add(gameObject.path);
        }

        public void Stop()
        {
            Engine.played.Add(gameObject.path + " stopped");
        }
    }

    public class Animation : Component
    {
        public void Play()
        {
            Engine.played.Add(gameObject.path + " animation");
        }

        public void Stop()
        {
            Engine.played.Add(gameObject.path + " animation stopped");
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}
