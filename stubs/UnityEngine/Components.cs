// Stand-in for the Unity engine's values and components that the game's scripts use. Nothing is
// drawn or played: each keeps the state that the scripts set.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion { }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0f, 0f, 0f);
        public static Color white => new Color(1f, 1f, 1f);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    /// <summary>Keeps the last state played or trigger set.</summary>
    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// In this stub SetTrigger writes the trigger's name as the state, unlike Unity, where a
        /// trigger only sets a parameter and the state changes through transitions.
        /// </summary>
        public void SetTrigger(string name) => state = name;
    }

    public class SpriteRenderer : Behaviour { }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        public float time;
        /// <summary>
        /// withChildren and restart are ignored here and time only grows, unlike Unity, where
        /// restart true starts the simulation over from zero.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) => time += t;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    /// <summary>CrossFadeAlpha and CrossFadeColor set their target colour at once.</summary>
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => color.a = alpha;

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) =>
            color = new Color(targetColor.r, targetColor.g, targetColor.b, useAlpha ? targetColor.a : color.a);
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public Image image;
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace and use none of it.
    static class SceneManager { }
}
