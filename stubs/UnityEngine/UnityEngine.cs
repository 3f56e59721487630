// A plain stand-in for the Unity engine, not Unity itself: only what src/Script.cs calls,
// and the frames that the example runs in the place of Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => GetComponent<Transform>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component { public Vector2 position; }
    public class RectTransform : Transform { }
    /// <summary>
    /// A new Canvas starts disabled here; in Unity it starts enabled.
    /// </summary>
    public class Canvas : Component { public bool enabled; }
    /// <summary>
    /// Alpha starts at 0 and blocksRaycasts false here; in Unity, 1 and true.
    /// </summary>
    public class CanvasGroup : Component { public float alpha; public bool blocksRaycasts; }
    public class Sprite { public string name; }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class MonoBehaviour : Component
    {
        float time;
        bool started;
        readonly List<(IEnumerator routine, float until)> waiting = new List<(IEnumerator, float)>();

        // Runs the coroutine up to its next yield; a frame resumes it once its WaitForSeconds has passed.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        // One frame of the player loop: Start once before the first Update, Update, then the coroutines due.
        public void Frame(float deltaTime)
        {
            time += deltaTime;
            if (!started)
            {
                started = true;
                Call("Start");
            }
            Call("Update");
            foreach (var due in waiting.FindAll(w => w.until <= time))
            {
                waiting.Remove(due);
                StartCoroutine(due.routine);
            }
        }

        void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { public Sprite sprite; }
    public class Text : Component { public string text; }
}
