// A stand-in for the Unity engine, not Unity's code: the frame loop, scenes, time, input and the
// application, written from how the scripts in src/ use them. Its world is static: one scene at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Does the engine's part: holds the scene's objects and runs frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string[] buildScenes = new string[0];
        internal static int activeScene;
        static int? pendingScene;
        static AsyncOperation pendingOperation;
        static float time;
        static int fixedSteps;

        /// <summary>Empties the world and sets the scene names in build order, as Build Settings would.</summary>
        public static void Reset(string[] scenes, int activeIndex = 0)
        {
            objects.Clear();
            coroutines.Clear();
            Input.Clear();
            buildScenes = scenes;
            activeScene = activeIndex;
            pendingScene = null;
            time = Time.deltaTime = 0;
            fixedSteps = 0;
        }

        /// <summary>Takes the object out of the scene, as a prefab asset: only its copies take part.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            Remove(prefab, false);
            return prefab;
        }

        /// <summary>Start for scripts not yet started, FixedUpdate once for each fixed step of time
        /// passed and Update for scripts on active objects, then coroutines resume; a scene load asked
        /// for takes effect at the end.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<Coroutine> waiting = coroutines.ToList();
            List<MonoBehaviour> scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                script.Call("Start");
            }
            IEnumerable<MonoBehaviour> running = scripts.Where(s => s.started && s && s.gameObject.activeInHierarchy);
            // No cap limits the catch-up here, so a 1 s frame runs 50 FixedUpdate steps. Unity
            // limits the steps per frame with Time.maximumDeltaTime.
            for (; fixedSteps < (int)(time / Time.fixedDeltaTime + 0.001f); fixedSteps++)
            {
                foreach (MonoBehaviour script in running) script.Call("FixedUpdate");
            }
            foreach (MonoBehaviour script in running) script.Call("Update");
            foreach (Coroutine coroutine in waiting.Where(c => time >= c.resumeAt && coroutines.Contains(c))) Step(coroutine);
            Input.EndFrame();
            if (pendingScene != null) LoadPending();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void Stop(MonoBehaviour owner) => coroutines.RemoveAll(c => ReferenceEquals(c.owner, owner));

        static void Step(Coroutine coroutine)
        {
            // Only a destroyed owner ends a coroutine here. Unity also stops an object's
            // coroutines when the object is deactivated, but this stub keeps stepping them.
            if (!coroutine.owner || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeAt = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Remove(GameObject gameObject, bool destroy = true)
        {
            gameObject.destroyed = destroy;
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children) Remove(child.gameObject, destroy);
        }

        internal static int IndexOf(string sceneName)
        {
            int index = Array.IndexOf(buildScenes, sceneName);
            return index >= 0 ? index : throw new ArgumentException("Scene '" + sceneName + "' is not in the build list");
        }

        internal static AsyncOperation Load(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= buildScenes.Length) throw new ArgumentException("No scene at build index " + buildIndex);
            pendingScene = buildIndex;
            return pendingOperation = new AsyncOperation();
        }

        static void LoadPending()
        {
            foreach (GameObject gameObject in objects.Where(g => !Kept(g)).ToList()) Remove(gameObject);
            activeScene = pendingScene.Value;
            pendingScene = null;
            pendingOperation.Complete();
        }

        static bool Kept(GameObject g) => g.kept || g.transform.parent != null && Kept(g.transform.parent.gameObject);
    }

    public class AsyncOperation
    {
        public event Action<AsyncOperation> completed;
        internal void Complete() => completed?.Invoke(this);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { A, D, R, W, Space, Escape }

    /// <summary>Keys and mouse buttons as the player presses them; Down and Up hold for one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>(), buttonsUp = new HashSet<int>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButton(int button) => buttons.Contains(button);
        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);

        public static void Press(KeyCode key)
        {
            if (keys.Add(key)) keysDown.Add(key);
        }

        public static void Release(KeyCode key) => keys.Remove(key);

        public static void PressMouse(int button) => buttons.Add(button);

        public static void ReleaseMouse(int button)
        {
            if (buttons.Remove(button)) buttonsUp.Add(button);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            buttonsUp.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            keys.Clear();
            buttons.Clear();
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Quit only raises quitting here and the program runs on, unlike a built Unity player,
        /// which exits.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name => Engine.buildScenes[buildIndex];
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(Engine.IndexOf(sceneName));
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
        /// <summary>
        /// The load here takes effect, and raises completed, at the end of the current RunFrame,
        /// with no progress reported, unlike Unity's asynchronous load across frames.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
