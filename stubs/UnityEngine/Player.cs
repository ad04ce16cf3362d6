// Stand-in for Unity's host: the frame driver (Player.Step), simulated Time and the Input the player feeds.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float time => (float)Engine.time;
        public static float realtimeSinceStartup => (float)Engine.time;
        public static int frameCount => Engine.frameCount;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }

    /// <summary>The state of one frame, set by the player before each step. On Android the pointer is a finger, and also drives the mouse, as Unity simulates it.</summary>
    public static class Input
    {
        internal static bool pressed, wasPressed;
        internal static Vector2 position, lastPosition;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), wasHeld = new HashSet<KeyCode>();

        public static Vector3 mousePosition => position;
        public static bool GetMouseButton(int button) => button == 0 && pressed;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed && !wasPressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && !pressed && wasPressed;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !wasHeld.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && wasHeld.Contains(key);

        public static int touchCount => Application.platform == RuntimePlatform.Android && (pressed || wasPressed) ? 1 : 0;

        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
            TouchPhase phase = !wasPressed ? TouchPhase.Began : !pressed ? TouchPhase.Ended : position != lastPosition ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch { fingerId = 0, position = position, deltaPosition = position - lastPosition, phase = phase };
        }
    }

    /// <summary>Drives the stand-in as Unity's player would: loads a scene, runs frames, hands input and application events to the scripts.</summary>
    public static class Player
    {
        /// <summary>The object the pointer is over; null means empty screen.</summary>
        internal static GameObject pointerOver;
        internal static bool quitRequested;

        public static bool quitting => quitRequested;

        public static void LoadScene(string name)
        {
            string path = Path.Combine(Application.dataPath, "Scenes", name + ".hierarchy");
            foreach (GameObject root in Hierarchy.Load(path, true)) Engine.Adopt(root);
        }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Step()
        {
            Engine.Step();
            Input.wasPressed = Input.pressed;
            Input.lastPosition = Input.position;
            Input.wasHeld.Clear();
            Input.wasHeld.UnionWith(Input.held);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60);
            for (int i = 0; i < frames && !quitRequested; i++) Step();
        }

        /// <summary>Sets the pointer for the next frame: where it is, whether it is pressed and which object it is over.</summary>
        public static void Pointer(Vector2 position, bool pressed, GameObject over)
        {
            Input.position = position;
            Input.pressed = pressed;
            pointerOver = over;
        }

        public static void Key(KeyCode key, bool held)
        {
            if (held) Input.held.Add(key);
            else Input.held.Remove(key);
        }

        /// <summary>Finds an object by its path from its root, inactive ones too.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject root in Engine.Roots())
            {
                if (root.name != parts[0]) continue;
                Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        public static IEnumerable<GameObject> roots => Engine.Roots();

        /// <summary>OnApplicationPause(paused) and OnApplicationFocus(!paused), as when the app goes to the background and back.</summary>
        public static void Pause(bool paused)
        {
            Engine.Broadcast("OnApplicationPause", false, paused);
            Engine.Broadcast("OnApplicationFocus", false, !paused);
        }

        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit", false);
        }
    }
}
