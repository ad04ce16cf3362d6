// Stand-in for Unity's renderer and physics: cameras, renderers, Graphics.Blit, GUI labels, Rigidbody and Animation. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        [NonSerialized] internal readonly RenderTexture source = new RenderTexture(), destination = new RenderTexture();


        /// <summary>The first enabled camera on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject root in Engine.Roots())
                {
                    foreach (GameObject g in Engine.Walk(root))
                    {
                        Camera c = g.GetComponent<Camera>();
                        if (c != null && c.isActiveAndEnabled) return c;
                    }
                }
                return null;
            }
        }

        /// <summary>A perspective projection looking down the camera's z axis; z of the result is the depth.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float depth = p.z == 0 ? 1e-4f : p.z;
            float f = 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float aspect = (float)Screen.width / Screen.height;
            float x = (p.x / depth * f / aspect + 1f) / 2f * Screen.width;
            float y = (p.y / depth * f + 1f) / 2f * Screen.height;
            return new Vector3(x, y, p.z);
        }
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material(new Shader { name = "Default-Material" }) };

        /// <summary>
        /// This reads and writes the array entry directly. Unity's Renderer.material instead gives
        /// the renderer its own copy of the material on first access.
        /// </summary>
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>Records the material and pass of the last blit.</summary>
    public static class Graphics
    {
        public static Material lastBlitMaterial { get; private set; }
        public static int lastBlitPass { get; private set; }

        public static void Blit(Texture source, RenderTexture dest) => Blit(source, dest, null, -1);
        public static void Blit(Texture source, RenderTexture dest, Material mat) => Blit(source, dest, mat, -1);

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
        {
            lastBlitMaterial = mat;
            lastBlitPass = pass;
        }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    /// <summary>Keeps the labels drawn in the current frame's OnGUI.</summary>
    public static class GUI
    {
        internal static readonly List<string> labels = new List<string>();

        public static IEnumerable<string> drawnLabels => labels;

        public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
    }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;
        public float maxAngularVelocity = 7f;

        /// <summary>Adds torque about the body's own axes for this frame, capped by maxAngularVelocity.</summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            Vector3 change = transform.rotation * torque;
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) change = change * Time.deltaTime;
            angularVelocity = angularVelocity + change;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
    }

    public class AnimationState
    {
        public float length = 1f;
        public float speed = 1f;
        public float time;
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
    }

    /// <summary>A clip plays for its length, forwards or backwards, then stops.</summary>
    public class Animation : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        [NonSerialized] AnimationState playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public bool isPlaying => playing != null;

        public bool Play(string animation)
        {
            // Any name plays, because the indexer creates a state on demand, and the result is
            // always true. Unity returns false when the animation has no clip of that name.
            playing = this[animation];
            return true;
        }

        void Update()
        {
            if (playing == null) return;
            playing.time += playing.speed * Time.deltaTime;
            if (playing.normalizedTime > 1f || playing.normalizedTime < 0f) playing = null;
        }
    }
}
