// Stands in for the Unity player's frame loop and scene loading: Start, Update, due Invokes and
// coroutines each frame, then a pending scene switch to a scene the host has registered a builder for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// Every live object, in the order it was made: the current scene's and the kept ones.
        /// </summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static bool Loading;

        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            var objects = Objects.ToArray();
            foreach (var behaviour in Enabled(objects).Where(behaviour => !behaviour.Started))
            {
                behaviour.Started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in Enabled(objects).Where(behaviour => behaviour.Started))
                behaviour.Call("Update");
            foreach (var behaviour in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
            {
                foreach (var invoke in behaviour.Invokes.ToArray())
                    if (invoke.Time <= Time.time && behaviour.Invokes.Remove(invoke))
                        behaviour.Call(invoke.Method);
                foreach (var routine in behaviour.Routines.ToArray())
                    if (behaviour.Routines.Contains(routine) && routine.Frame < Time.frameCount && routine.WakeAt <= Time.time)
                        behaviour.Step(routine);
            }
            SceneManagement.SceneManager.Switch();
        }

        static IEnumerable<MonoBehaviour> Enabled(GameObject[] objects)
        {
            return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(behaviour => behaviour.enabled && behaviour.gameObject.activeInHierarchy);
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static AsyncOperation operation;

        public static event Action<string> SceneLoaded;

        /// <summary>
        /// What a scene file is to Unity: the host's code that builds the scene's objects.
        /// </summary>
        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = sceneName;
            return operation = new AsyncOperation();
        }

        /// <summary>
        /// At the end of the frame: the current scene's objects go, the new scene is built, then its
        /// active objects wake.
        /// </summary>
        internal static void Switch()
        {
            var sceneName = pending;
            pending = null;
            if (sceneName == null)
                return;
            if (!builders.TryGetValue(sceneName, out var build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no such scene");
                return;
            }
            PlayerLoop.Objects.RemoveAll(o => !o.Kept);
            var first = PlayerLoop.Objects.Count;
            PlayerLoop.Loading = true;
            build();
            PlayerLoop.Loading = false;
            foreach (var o in PlayerLoop.Objects.Skip(first).ToArray())
                if (o.activeInHierarchy)
                    foreach (var behaviour in o.GetComponents<MonoBehaviour>())
                        behaviour.Wake();
            operation.isDone = true;
            SceneLoaded?.Invoke(sceneName);
        }
    }
}
