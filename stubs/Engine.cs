// Stand-in for the Unity engine's player loop (not Unity's code): frames on simulated time, scene
// loads through builders that the start registers, and a text view in place of the renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public float due;
        }

        public class Invoke
        {
            public MonoBehaviour owner;
            public Action method;
            public float due;
            public float rate;
        }

        /// <summary>
        /// Frames per simulated second.
        /// </summary>
        public const int fps = 50;
        public static int frame;
        public static int scene = -1;
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        public static List<Coroutine> coroutines = new List<Coroutine>();
        public static List<Invoke> invokes = new List<Invoke>();
        public static HashSet<GameObject> destroyed = new HashSet<GameObject>();
        /// <summary>
        /// Sounds and animations played since the last look, by object path.
        /// </summary>
        public static List<string> played = new List<string>();
        internal static int? sceneToLoad;

        /// <summary>
        /// Starts, updates, invokes and coroutines for one frame, then destroys and loads what was asked.
        /// </summary>
        public static void Frame()
        {
            frame++;
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.update = behaviour.Message("Update");
                behaviour.Message("Start")?.Invoke();
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.update?.Invoke();
            }
            foreach (Invoke invoke in invokes.ToList())
            {
                if (invokes.Contains(invoke) && invoke.due <= Time.time)
                {
                    invoke.due += invoke.rate;
                    invoke.method();
                }
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && coroutine.frame < frame
                    && (coroutine.routine.Current is WaitUntil until ? until.predicate() : coroutine.due <= Time.time))
                {
                    coroutines.Remove(coroutine);
                    Resume(coroutine);
                }
            }
            Input.touches = new Touch[0];
            foreach (GameObject gone in destroyed)
            {
                Remove(gone);
            }
            destroyed.Clear();
            if (sceneToLoad != null)
            {
                scene = sceneToLoad.Value;
                sceneToLoad = null;
                foreach (GameObject gone in objects.Where(o => o.parent == null && !o.keep).ToList())
                {
                    Remove(gone);
                }
                scenes[scene]();
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < seconds * fps; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Runs the coroutine to its next yield and keeps it until that yield is over, at the
        /// earliest the next frame.
        /// </summary>
        internal static void Resume(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.frame = frame;
                coroutine.due = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
                coroutines.Add(coroutine);
            }
        }

        static void Remove(GameObject gone)
        {
            foreach (GameObject child in gone.children)
            {
                Remove(child);
            }
            gone.activeSelf = false;
            objects.Remove(gone);
            coroutines.RemoveAll(c => c.owner.gameObject == gone);
            invokes.RemoveAll(i => i.owner.gameObject == gone);
        }

        /// <summary>
        /// What each object active in the hierarchy shows, by path: text and colour, slider value,
        /// image colour and texture, position when off the origin, rotation when turned; an object
        /// that holds only a sound is left out.
        /// </summary>
        public static Dictionary<string, string> View()
        {
            var view = new Dictionary<string, string>();
            foreach (GameObject shown in objects.Where(o => o.activeInHierarchy))
            {
                var parts = new List<string>();
                foreach (Component component in shown.components)
                {
                    switch (component)
                    {
                        case UI.Text text: parts.Add("\"" + text.text + "\" " + text.color); break;
                        case UI.Slider slider: parts.Add(FormattableString.Invariant($"slider {slider.value}")); break;
                        case UI.RawImage image: parts.Add((image.color + " " + image.texture?.name).Trim()); break;
                        case UI.Image image: parts.Add(image.color.ToString()); break;
                        case Transform t:
                            if (t.position.x != 0 || t.position.y != 0 || t.position.z != 0)
                            {
                                parts.Add("at " + t.position);
                            }
                            if (t.rotation.w != 1)
                            {
                                parts.Add("turned " + t.rotation);
                            }
                            break;
                    }
                }
                if (shown.GetComponent<AudioSource>() == null || shown.components.Any(c => !(c is Transform || c is AudioSource)))
                {
                    view[shown.path] = string.Join(", ", parts);
                }
            }
            return view;
        }
    }
}
