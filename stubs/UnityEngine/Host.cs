// Stand-in for the Unity engine (UnityEngine): time simulated from frames, input set by the host,
// the screen size, scene loading by name, the web page's calls and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        static float frameDelta;
        internal static bool fixedStepping;
        internal static float fixedAccumulator, levelLoadTime;

        public static float deltaTime => fixedStepping ? fixedDeltaTime : frameDelta;
        public static float timeSinceLevelLoad => time - levelLoadTime;

        internal static void Reset()
        {
            time = realtimeSinceStartup = fixedAccumulator = levelLoadTime = 0;
            timeScale = 1;
            fixedDeltaTime = 0.02f;
        }

        internal static void Advance()
        {
            // realtimeSinceStartup also grows by a fixed 1/60 per frame, not by wall-clock time as
            // in Unity; as in Unity, timeScale does not affect it.
            realtimeSinceStartup += Engine.FrameTime;
            frameDelta = Engine.FrameTime * timeScale;
            time += frameDelta;
            fixedAccumulator += frameDelta;
        }
    }

    /// <summary>
    /// The numeric values here run 0, 1, 2 and so on in declaration order, unlike Unity's KeyCode,
    /// where A is 97 and Space is 32, so casts to int differ.
    /// </summary>
    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Space, Escape, Return, Tab, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool mouseHeld, mouseDown;
        static Vector3 mouseDelta;

        public static Vector3 mousePosition { get; private set; }

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            mouseHeld = mouseDown = false;
            mousePosition = new Vector3(0, 0, 0);
            mouseDelta = new Vector3(0, 0, 0);
        }

        /// <summary>
        /// Names must match a KeyCode member, ignoring case, or be "esc". Unity's names for the
        /// arrows, such as "up", are not members here, so Enum.Parse throws ArgumentException for
        /// them.
        /// </summary>
        static KeyCode Code(string name) => name.ToLowerInvariant() == "esc" ? KeyCode.Escape : (KeyCode)Enum.Parse(typeof(KeyCode), name, true);

        /// <summary>The host presses or releases a key, by KeyCode name ("space", "w", "escape").</summary>
        public static void SetKey(string name, bool pressed)
        {
            var key = Code(name);
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed && held.Remove(key)) up.Add(key);
        }

        public static void SetMouseButton(bool pressed)
        {
            if (pressed && !mouseHeld) mouseDown = true;
            mouseHeld = pressed;
        }

        /// <summary>The host moves the mouse, in pixels from the bottom left.</summary>
        public static void MoveMouse(float x, float y)
        {
            mouseDelta = mouseDelta + new Vector3(x - mousePosition.x, y - mousePosition.y, 0);
            mousePosition = new Vector3(x, y, 0);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown = false;
            mouseDelta = new Vector3(0, 0, 0);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => held.Contains(Code(name));
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => down.Contains(Code(name));
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKeyUp(string name) => up.Contains(Code(name));
        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always read false, unlike Unity, which
        /// reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool anyKeyDown => down.Count > 0 || mouseDown;

        /// <summary>"Mouse X" and "Mouse Y" are this frame's movement in pixels times 0.1.</summary>
        public static float GetAxis(string axis) => axis == "Mouse X" ? mouseDelta.x * 0.1f : axis == "Mouse Y" ? mouseDelta.y * 0.1f : 0;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 800 by 600 unless the host assigns it, while Unity reports the real
        /// window size.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Loads the scene at the end of the frame, through the builder the host registered.</summary>
        public static void LoadLevel(string name) => Engine.RequestLoad(name);

        public static bool CanStreamedLevelBeLoaded(string name) => Engine.HasScene(name);

        /// <summary>
        /// This always answers 1, as if every level were fully streamed, whereas Unity reports the
        /// actual download progress.
        /// </summary>
        public static float GetStreamProgressForLevel(string name) => 1;

        /// <summary>Calls a function of the web page hosting the game; here the call is printed.</summary>
        public static void ExternalCall(string functionName, params object[] args) =>
            Console.WriteLine("page call: " + functionName + "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");

        public static void ExternalEval(string script) => Console.WriteLine("page eval: " + script);
    }

    /// <summary>Kept in a file (PLAYERPREFS_FILE, or playerprefs.txt in the working folder), written
    /// on every change, so it outlives the program.</summary>
    public static class PlayerPrefs
    {
        public static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            return values;
        }

        static void Set(string key, string value)
        {
            var values = Load();
            values[key] = value;
            File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static bool HasKey(string key) => Load().ContainsKey(key);
        public static int GetInt(string key) => Load().TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
    }
}
