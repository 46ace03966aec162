// Stand-in for the Unity engine's player loop; not an engine type. The host calls Step once a frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal static float time;
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static string levelToLoad;
        static readonly HashSet<Component> started = new HashSet<Component>();

        /// <summary>
        /// Plays one frame: Start once on each enabled script of an active object, then
        /// FixedUpdate, Update and LateUpdate, then the destroys that are due, then a pending
        /// LoadLevel.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var script in Scripts())
                if (Running(script) && started.Add(script))
                    Call(script, "Start");
            foreach (var method in new[] { "FixedUpdate", "Update", "LateUpdate" })
                foreach (var script in Scripts())
                    if (Running(script) && started.Contains(script))
                        Call(script, method);
            foreach (var due in destroys.FindAll(d => d.due <= time))
            {
                destroys.Remove(due);
                Remove(due.obj);
            }
            if (levelToLoad != null)
            {
                var level = levelToLoad;
                Clear();
                Application.loadedLevelName = level;
            }
        }

        /// <summary>Empties the scene.</summary>
        public static void Clear()
        {
            GameObject.scene.Clear();
            destroys.Clear();
            started.Clear();
            levelToLoad = null;
        }

        static List<MonoBehaviour> Scripts() => GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Running(MonoBehaviour script) => script.enabled && script.gameObject.active;

        /// <summary>Looks the method up by name on the script's own class first, public or private.</summary>
        internal static void Call(Component script, string name, params object[] args)
        {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            for (var type = script.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(name, flags);
                if (method != null)
                {
                    method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
                    return;
                }
            }
        }

        static void Remove(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)obj;
            GameObject.scene.Remove(gameObject);
            gameObject.transform.parent = null;
            foreach (var child in gameObject.transform.children.ToArray())
                Remove(child.gameObject);
        }
    }
}
