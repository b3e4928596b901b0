// Plain stand-in of the Unity engine: objects, components and scripts; not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Unity calls Awake on a new script at once; here scripts get Awake only from
        /// SceneManager.Build.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            return SceneManager.objects.Where(o => o.transform.parent == transform)
                .Select(o => o.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        // Calls the named message method of each script, private or not, as the engine does.
        internal void Send(string message, params object[] args)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, args);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public static T FindObjectOfType<T>()
        {
            return SceneManager.objects.Where(o => o.activeInHierarchy)
                .Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Camera : Component
    {
    }

    public class Animator : Component
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 angles;

        // A child follows its parent's position and turn.
        public Vector3 position => parent == null ? localPosition : parent.position + parent.rotation * localPosition;

        /// <summary>
        /// Holds only this transform's own turns, unlike Unity, whose rotation also includes the
        /// parent's, so a child of a turned parent reports no turn of its own.
        /// </summary>
        public Quaternion rotation => Quaternion.Euler(angles.x, angles.y, angles.z);

        public void Rotate(float x, float y, float z)
        {
            angles = new Vector3(angles.x + x, angles.y + y, angles.z + z);
        }
    }

    public class SerializeField : Attribute
    {
    }
}
