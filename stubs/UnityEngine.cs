// Stand-in for the Unity engine, which cannot run here: just the engine members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object { }
    public class MonoBehaviour : Component { }
    public class Camera : Component { }
    public class SerializeField : Attribute { }
    public class CreateAssetMenu : Attribute { public string menuName; }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new();
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new();

        public T AddComponent<T>() where T : Component, new()
        {
            components.Add(new T { gameObject = this });
            return (T)components[^1];
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the named method on each component that has it, private ones too.
        public void SendMessage(string methodName)
        {
            // Unlike Unity, which logs an error when no component has the method, this stub skips
            // such calls silently.
            foreach (var c in components.ToArray())
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;
        /// <summary>
        /// Applies at once here; Unity changes the resolution at the end of the frame.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) => (width, height, fullScreen) = (w, h, fullscreen);
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"Gizmos.DrawLine {from} {to}");
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new();
        // Setting the value it already has fires nothing.
        public bool isOn { get => on; set { if (on != value) onValueChanged.Invoke(on = value); } }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// corners is settable here, while Unity's NavMeshPath.corners is read-only.
    /// </summary>
    public class NavMeshPath { public Vector3[] corners = new Vector3[0]; }

    public class NavMeshAgent : Component
    {
        public NavMeshPath path;
        public bool hasPath => path != null;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class UniversalAdditionalCameraData : MonoBehaviour { public bool renderPostProcessing; }
    public class UniversalRenderPipelineAsset : ScriptableObject { public int msaaSampleCount = 1; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        /// <summary>
        /// Only records and logs the name; Unity actually loads the scene.
        /// </summary>
        public static void LoadScene(string sceneName) => Debug.Log("LoadScene " + (loadedScene = sceneName));
    }
}
