// Plain stand-in of the Unity engine: the player loop. Engine is not Unity API; the host and the
// tests run frames through it, and the host builds the scenes that SceneManager loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> routines = new List<(MonoBehaviour, IEnumerator, double, int)>();
        internal static double time;
        static int frame;

        /// <summary>Builds the objects of the scene that SceneManager loads.</summary>
        public static Action<string> BuildScene;

        /// <summary>Runs frames of 1/60 s for the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            // Frames are a fixed 1/60 s, unlike Unity's; seconds round to whole frames, so 0.005
            // runs none.
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
                Frame();
        }

        static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / 60;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
                foreach (Component component in gameObject.components.ToArray())
                    if (component is MonoBehaviour behaviour)
                        behaviours.Add(behaviour);
            foreach (MonoBehaviour behaviour in behaviours)
                if (Alive(behaviour) && !behaviour.started)
                {
                    if (!behaviour.awoken)
                        Awake(behaviour);
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (Alive(behaviour) && behaviour.started)
                    Call(behaviour, "Update");
            foreach (var invoke in invokes.ToArray())
                if (invoke.due <= time + 1e-6)
                {
                    invokes.Remove(invoke);
                    if (!invoke.owner.gameObject.gone && !Call(invoke.owner, invoke.method))
                        Debug.Log("Trying to Invoke method: " + invoke.owner.GetType().Name + "." + invoke.method + " couldn't be called.");
                }
            foreach (var waiting in routines.ToArray())
                if (!Alive(waiting.owner))
                    routines.Remove(waiting);
                else if (waiting.frame < frame && waiting.due <= time + 1e-6)
                {
                    routines.Remove(waiting);
                    Resume(waiting.owner, waiting.routine);
                }
            // A destroyed component is dropped without an OnDestroy call, unlike Unity.
            foreach (Object obj in destroyed.ToArray())
                if (obj is GameObject gameObject)
                    Remove(gameObject);
                else if (obj is Component component)
                    component.gameObject.components.Remove(component);
            destroyed.Clear();
        }

        static bool Alive(MonoBehaviour behaviour)
        {
            return !behaviour.gameObject.gone && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            behaviour.awoken = true;
            Call(behaviour, "Awake");
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, routine.Current is WaitForSeconds wait ? time + wait.seconds : 0, frame));
        }

        /// <summary>Calls a method with no parameters by name, public or not; an exception is logged as Unity does.</summary>
        static bool Call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return false;
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }

        static void Remove(GameObject gameObject)
        {
            gameObject.gone = true;
            objects.Remove(gameObject);
            // OnDestroy goes to every behaviour here, even ones never awoken; Unity calls it only
            // on objects that were once active.
            foreach (Component component in gameObject.components)
                if (component is MonoBehaviour behaviour)
                    Call(behaviour, "OnDestroy");
            foreach (Transform child in gameObject.transform.children.ToArray())
                Remove(child.gameObject);
            gameObject.transform.SetParent(null);
        }

        internal static void Unload()
        {
            foreach (GameObject gameObject in objects.ToArray())
                if (!gameObject.gone)
                    Remove(gameObject);
        }
    }
}
