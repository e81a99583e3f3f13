/*
 * Stand-in for Unity's Object, Component and MonoBehaviour: names, the bool test that a destroyed
 * object fails, FindObjectOfType, messages by method name and coroutines. Written for this
 * project from its callers; no engine here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // False for null and for a destroyed object.
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        // Null is let through, as in Unity; an object's components go with it, out of the scene.
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                obj.destroyed = true;
                GameObject gameObject = obj as GameObject;
                if (gameObject != null)
                {
                    gameObject.components.ForEach(c => c.destroyed = true);
                    SceneManager.objects.Remove(gameObject);
                }
            }
        }

        // A live component of that type on an object active in the hierarchy, or null.
        public static Object FindObjectOfType(Type type)
        {
            foreach (MonoBehaviour behaviour in SceneManager.Behaviours())
            {
                if (type.IsInstanceOfType(behaviour) && SceneManager.Live(behaviour))
                {
                    return behaviour;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<Routine> routines = new List<Routine>();

        public void StartCoroutine(string methodName)
        {
            object body;
            if (!TryInvoke(methodName, null, out body))
            {
                throw new MissingMethodException(GetType().Name, methodName);
            }
            StartCoroutine((IEnumerator)body, methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            StartCoroutine(routine, null);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Routine routine in routines.FindAll(r => r.name == methodName))
            {
                routine.done = true;
                routines.Remove(routine);
            }
        }

        // A coroutine runs at once to its first yield.
        void StartCoroutine(IEnumerator body, string methodName)
        {
            Routine routine = new Routine { body = body, name = methodName };
            routines.Add(routine);
            routine.Step();
        }

        // Calls the most derived method of that name, public or not, as Unity does; false when there
        // is none.
        internal bool TryInvoke(string methodName, object value, out object result)
        {
            result = null;
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance
                    | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                    result = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return true;
                }
            }
            return false;
        }
    }

    // One running coroutine: what it waits for, and from which frame and game time.
    internal class Routine
    {
        internal IEnumerator body;
        internal string name;
        internal int frame;
        internal float until;
        internal bool done;

        internal bool AtEndOfFrame
        {
            get { return body.Current is WaitForEndOfFrame; }
        }

        internal void Step()
        {
            frame = Time.frameCount;
            // Done unless it yields again, so a body that throws ends too.
            done = true;
            if (body.MoveNext())
            {
                done = false;
                WaitForSeconds wait = body.Current as WaitForSeconds;
                until = wait == null ? 0 : Time.time + wait.seconds;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
