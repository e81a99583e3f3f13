/*
 * Stand-in for Unity's scene loading and player loop. LoadScene destroys every object of the last
 * scene, with its coroutines, and lets the host lay out the new one; RunFrame runs one frame.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static void LoadScene(Action layout)
        {
            Array.ForEach(objects.ToArray(), Object.Destroy);
            layout();
        }

        public static GameObject[] GetRootGameObjects()
        {
            return objects.FindAll(o => o.transform.parent == null).ToArray();
        }

        // Start once before a script's first Update, then Update, coroutines, LateUpdate and the
        // end-of-frame coroutines; only for objects active in the hierarchy.
        public static void RunFrame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            Each("Update");
            Resume(false);
            Each("LateUpdate");
            Resume(true);
            Input.EndFrame();
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)component);
                    }
                }
            }
            return behaviours;
        }

        internal static bool Live(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.gameObject.activeInHierarchy;
        }

        static void Each(string methodName)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && Live(behaviour))
                {
                    Call(behaviour, methodName);
                }
            }
        }

        // Unity logs a script's exception and goes on with the next.
        static void Call(MonoBehaviour behaviour, string methodName)
        {
            try
            {
                object result;
                behaviour.TryInvoke(methodName, null, out result);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        // A coroutine goes on when what it yielded is over: a frame (not the one it yielded in), its
        // game time, or the end of the frame.
        static void Resume(bool endOfFrame)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                foreach (Routine routine in behaviour.routines.ToArray())
                {
                    bool due = endOfFrame ? routine.AtEndOfFrame
                        : !routine.AtEndOfFrame && routine.frame < Time.frameCount && Time.time >= routine.until;
                    if (due && !routine.done && Live(behaviour))
                    {
                        try
                        {
                            routine.Step();
                        }
                        catch (Exception exception)
                        {
                            Debug.LogException(exception);
                        }
                    }
                }
                behaviour.routines.RemoveAll(r => r.done);
            }
        }
    }
}
