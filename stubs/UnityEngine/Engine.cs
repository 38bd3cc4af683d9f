// Stand-in for the Unity engine (UnityEngine): the player loop that the host drives. Scene loading,
// Awake/Start/FixedUpdate/Update/OnGUI, mouse events, deferred destruction and copying prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame here is exactly 1/60 s of game time, however long it really takes, so runs
        /// repeat exactly; Unity measures each frame's real duration instead.
        /// </summary>
        public const float FrameTime = 1f / 60;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static bool loadingScene;
        static string levelToLoad;
        static GameObject hovered;

        /// <summary>Forgets every object, scene and setting, for a fresh start.</summary>
        public static void Reset()
        {
            objects.Clear();
            scenes.Clear();
            toDestroy.Clear();
            levelToLoad = null;
            hovered = null;
            errors = 0;
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Physics.Reset();
            Random.generator = new System.Random(1);
            Application.loadedLevelName = null;
        }

        public static void RegisterScene(string name, Action builder) => scenes[name] = builder;

        internal static bool HasScene(string name) => scenes.ContainsKey(name);

        internal static void RequestLoad(string name) => levelToLoad = name;

        /// <summary>Objects of the scene (not prefabs, not destroyed), in creation order.</summary>
        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.isPrefab && g.activeInHierarchy);

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Added(Component component)
        {
            if (!loadingScene && component is MonoBehaviour behaviour && !component.gameObject.isPrefab) Awake(behaviour);
        }

        /// <summary>Takes the object and its children out of the scene: it stays as a prefab that
        /// Instantiate copies.</summary>
        public static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            foreach (var child in go.transform.children) MakePrefab(child.gameObject);
        }

        /// <summary>Builds the named scene now: every object of the old scene but the ones kept by
        /// DontDestroyOnLoad goes, the builder makes the new ones, then all of them get Awake.</summary>
        public static void LoadLevel(string name)
        {
            foreach (var go in objects.Where(g => !g.transform.root.gameObject.persistent)) MarkDestroyed(go);
            objects.RemoveAll(g => g.destroyed);
            hovered = null;
            int first = objects.Count;
            loadingScene = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loadingScene = false;
            }
            Application.loadedLevelName = name;
            Time.levelLoadTime = Time.time;
            Console.WriteLine("scene: " + name);
            // New scripts get Awake here even when their object is inactive; Unity holds Awake
            // back until the object is active in the hierarchy.
            foreach (var go in objects.Skip(first).Where(g => !g.isPrefab).ToList())
                foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
                    Awake(behaviour);
        }

        static void Awake(MonoBehaviour behaviour)
        {
            behaviour.awoken = true;
            Call(behaviour, "Awake");
        }

        /// <summary>One frame of 1/60 s: Start for new scripts, fixed steps with physics, mouse
        /// events, Update, OnGUI, then destruction and any level load asked for.</summary>
        public static void Frame()
        {
            RunStarts();
            Time.Advance();
            Time.fixedStepping = true;
            int steps = 0;
            // Catch-up is capped at 50 fixed steps per frame here, while Unity caps it through
            // Time.maximumDeltaTime. With frames of 1/60 s and steps of 0.02 s, a frame runs at
            // most one step unless timeScale is raised: at timeScale 10 a frame adds 1/6 s, giving
            // 8 steps.
            while (Time.fixedAccumulator >= Time.fixedDeltaTime && steps++ < 50)
            {
                Time.fixedAccumulator -= Time.fixedDeltaTime;
                ForEachBehaviour("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.fixedStepping = false;
            MouseEvents();
            ForEachBehaviour("Update");
            GUI.Begin();
            ForEachBehaviour("OnGUI");
            GUI.End();
            FinishDestroying();
            Input.EndFrame();
            if (levelToLoad != null)
            {
                var name = levelToLoad;
                levelToLoad = null;
                LoadLevel(name);
            }
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (var behaviour in Behaviours().Where(b => !b.started).ToList())
                {
                    if (behaviour.destroyed || !behaviour.enabled) continue;
                    behaviour.started = true;
                    any = true;
                    Call(behaviour, "Start");
                }
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() => Live().ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

        static void ForEachBehaviour(string method)
        {
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.destroyed || !behaviour.enabled || !behaviour.started || !behaviour.gameObject.activeInHierarchy) continue;
                Call(behaviour, method);
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            return method;
        }

        static void Call(Component component, string name, object argument = null)
        {
            var method = Method(component.GetType(), name);
            if (method == null) return;
            try
            {
                method.Invoke(component, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                errors++;
                Console.WriteLine($"error in {component.GetType().Name}.{name}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        /// <summary>How many script calls have failed, as the engine's console would show them.</summary>
        public static int errors;

        /// <summary>Sends a message to every script on the object.</summary>
        internal static void SendToScripts(GameObject go, string name, object argument = null)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
                if (!behaviour.destroyed) Call(behaviour, name, argument);
        }

        /// <summary>
        /// Only OnMouseEnter, OnMouseExit and OnMouseDown are sent here, and only for the left
        /// button. Unity also sends OnMouseOver, OnMouseUp, OnMouseDrag and OnMouseUpAsButton.
        /// </summary>
        static void MouseEvents()
        {
            var camera = Camera.main;
            GameObject under = null;
            if (camera != null)
            {
                var ray = camera.ScreenPointToRay(Input.mousePosition);
                under = Physics.Raycast(ray, out var hit) ? hit.collider.gameObject : null;
            }
            if (!ReferenceEquals(under, hovered))
            {
                var left = hovered;
                hovered = under;
                if (left != null) SendToScripts(left, "OnMouseExit");
                if (under != null) SendToScripts(under, "OnMouseEnter");
            }
            if (under != null && Input.GetMouseButtonDown(0)) SendToScripts(under, "OnMouseDown");
        }

        internal static void Destroy(Object obj)
        {
            if (obj is object && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void FinishDestroying()
        {
            foreach (var obj in toDestroy.ToList())
            {
                if (obj is GameObject go) MarkDestroyed(go);
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else obj.destroyed = true;
            }
            toDestroy.Clear();
            objects.RemoveAll(g => g.destroyed);
        }

        static void MarkDestroyed(GameObject go)
        {
            if (ReferenceEquals(hovered, go)) hovered = null;
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children.ToList()) MarkDestroyed(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
        }

        /// <summary>Copies the whole hierarchy; references inside it are pointed at the copies.
        /// Scripts on the copy get Awake at once and Start before their next Update.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(original, null, map);
            foreach (var component in map.Values.OfType<Component>())
                for (var t = component.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var field in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out var replacement))
                            field.SetValue(component, replacement);
            // Every copied script gets Awake, even on an inactive copy, unlike Unity, which waits
            // until the copy is active.
            foreach (var behaviour in map.Values.OfType<MonoBehaviour>()) Awake(behaviour);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = (GameObject)source.ShallowCopy();
            typeof(GameObject).GetField("components", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(go, new List<Component>());
            go.isPrefab = false;
            go.persistent = false;
            objects.Add(go);
            map[source] = go;
            foreach (var component in source.components)
            {
                var c = (Component)component.ShallowCopy();
                c.owner = go;
                if (c is MonoBehaviour m) m.awoken = m.started = false;
                go.components.Add(c);
                map[component] = c;
            }
            var transform = go.transform;
            typeof(Transform).GetField("children", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(transform, new List<Transform>());
            typeof(Transform).GetField("parentTransform", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(transform, parent);
            parent?.children.Add(transform);
            foreach (var child in source.transform.children) CloneTree(child.gameObject, transform, map);
            return go;
        }
    }
}
