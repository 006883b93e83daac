// Stand-in for Unity's engine (UnityEngine), which can't be had here: the scene objects and
// components that the game's scripts use. Plain: only what the scripts call and the host needs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>The component's Awake runs as it is added.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Send(behaviour, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
                if (component is T found) return found;
            return null;
        }

        internal IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var component in components.ToArray())
                if (component is MonoBehaviour behaviour) yield return behaviour;
        }

        /// <summary>Finds a shown object by its name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.active && o.name == name);
        }

        /// <summary>Calls the method on each MonoBehaviour of the object, as a button's tap does.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in Behaviours()) Engine.Send(behaviour, methodName);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
    }

    /// <summary>There is no renderer here: an animator only holds whether it is enabled.</summary>
    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
        }
    }
}
