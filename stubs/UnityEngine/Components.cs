// Stand-in for the Unity engine (UnityEngine): cameras, renderers, materials, textures, sound,
// animation and particles, kept as plain state that the host can show.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The enabled camera tagged "MainCamera".</summary>
        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled);

        float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        float Aspect => (float)Screen.width / Screen.height;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float z = Math.Abs(local.z) < 1e-5f ? 1e-5f : local.z;
            return new Vector3(0.5f + local.x / (z * TanHalf * Aspect) / 2, 0.5f + local.y / (z * TanHalf) / 2, local.z);
        }

        /// <summary>A screen point in pixels with z the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = position.x / Screen.width, vy = position.y / Screen.height;
            var local = new Vector3((vx - 0.5f) * 2 * TanHalf * Aspect * position.z, (vy - 0.5f) * 2 * TanHalf * position.z, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    /// <summary>Play prints the sound's object name; a sound plays for its length, or until Stop
    /// when it loops.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop;
        public float length = 1;
        float startedAt = -1;

        public bool isPlaying => startedAt >= 0 && (loop || Time.realtimeSinceStartup - startedAt < length);

        public void Play()
        {
            startedAt = Time.realtimeSinceStartup;
            Console.WriteLine("sound: " + name);
        }

        public void Stop() => startedAt = -1;
    }

    /// <summary>Keeps the clip now playing.</summary>
    public class Animation : Behaviour
    {
        public string clip;

        public void Play(string animation) => clip = animation;
        public void CrossFade(string animation) => clip = animation;
        public void CrossFade(string animation, float fadeLength) => clip = animation;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    /// <summary>Pixels kept in memory; a new texture is white.</summary>
    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < width && y >= 0 && y < height) pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

        public void Apply()
        {
        }

        /// <summary>How many rows, from the bottom, are not clear.</summary>
        public int FilledRows() => Enumerable.Range(0, height).Count(y => GetPixel(0, y).a > 0);
    }
}
