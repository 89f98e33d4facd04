// Stand-in for Unity: components as plain state (no renderer, physics or sound device), with only the
// members the game's scripts call. The host sets what physics would (velocity, isGrounded).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType { Cube }

    public enum FogMode { Linear }

    public enum KeyCode { Escape }

    public class Texture : Object { }

    public class MovieTexture : Texture
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Material
    {
        public Color color = Color.white;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.black; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class TrailRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Collider : Component { }

    public class CharacterController : Collider
    {
        public Vector3 velocity;
        public bool isGrounded = true;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int cullingMask = -1;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        float vol = 1f;
        public float pitch = 1f;
        public bool isPlaying;
        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioReverbFilter : Behaviour { }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed = 1f;
        public float normalizedTime;
    }

    /// <summary>Plays one clip at a time, as Play stops the others of its layer.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        string playing;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        public bool Play() { return Play(clip.name); }
        public bool Play(string animation) { playing = animation; return true; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static FogMode fogMode;
        public static Color fogColor, ambientLight;
        public static float fogStartDistance, fogEndDistance;
    }

    public static class Physics
    {
        /// <summary>True when the segment crosses the box (position ± localScale/2) of an active collider.</summary>
        public static bool Linecast(Vector3 start, Vector3 end)
        {
            foreach (GameObject go in Host.objects)
                if (go.active && go.GetComponent<Collider>() != null && Crosses(start, end, go.transform)) return true;
            return false;
        }

        static bool Crosses(Vector3 a, Vector3 b, Transform box)
        {
            float[] from = { a.x, a.y, a.z }, to = { b.x, b.y, b.z };
            float[] centre = { box.position.x, box.position.y, box.position.z };
            float[] half = { Math.Abs(box.localScale.x) / 2, Math.Abs(box.localScale.y) / 2, Math.Abs(box.localScale.z) / 2 };
            float enter = 0f, exit = 1f;
            for (int i = 0; i < 3; i++)
            {
                float d = to[i] - from[i], lo = centre[i] - half[i], hi = centre[i] + half[i];
                if (d == 0f) { if (from[i] < lo || from[i] > hi) return false; continue; }
                float t1 = (lo - from[i]) / d, t2 = (hi - from[i]) / d;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Host.console.Add(text);
            Console.WriteLine(text);
        }

        /// <summary>Editor-only: draws nothing in a player.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Editor-only: draws nothing in a player.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
