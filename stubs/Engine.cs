// Stand-in for the Unity engine: only the members that src/, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Does nothing here, whereas Unity marks the object to survive loading a new scene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            All.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        private Vector3 angles;

        // The engine keeps a rotation, so each angle reads back in [0, 360).
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        private static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<IEnumerator> routines = new List<IEnumerator>();

        // Runs the routine at once up to its first yield; the frames resume it.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add(routine);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.Error.WriteLine(message);
        public static void LogError(object message) => System.Console.Error.WriteLine("Error: " + message);
    }

    public class AnimationCurve
    {
        private float timeStart, valueStart, timeEnd, valueEnd;

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };

        public float Evaluate(float time)
        {
            float u = System.Math.Clamp((time - timeStart) / (timeEnd - timeStart), 0, 1);
            return valueStart + (valueEnd - valueStart) * u * u * (3 - 2 * u);
        }
    }

    public class WaitForEndOfFrame { }

    public class Sprite : Object { }

    // Not part of the engine's API: what the engine's player loop does, for the example and the tests.
    public static class Engine
    {
        public static void PlayFrame(float seconds)
        {
            Time.deltaTime = seconds;
            var behaviours = GameObject.All.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            // Behaviours have no enabled flag here, so only the object's active state decides
            // whether Start and Update run, unlike Unity.
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeSelf))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            // Resumes the routines of behaviours on inactive objects too, whereas Unity stops a
            // behaviour's coroutines when its object is deactivated.
            foreach (var behaviour in behaviours)
                foreach (var routine in behaviour.routines.ToList())
                    if (!routine.MoveNext())
                        behaviour.routines.Remove(routine);
        }

        // Unloads the scene and what the services hold, so that a test starts afresh.
        public static void Reset()
        {
            GameObject.All.Clear();
            RemoteSettings.Reset();
            Advertisements.Advertisement.Outcome = null;
        }

        private static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }
}
