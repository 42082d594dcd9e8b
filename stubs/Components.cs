// Stand-in for the Unity engine: 2D bodies and box triggers, animator, sprites, sound and saved
// settings. Nothing is drawn and no sound device is used: an AudioSource keeps what it played.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    /// <summary>Moves by velocity times deltaTime each frame; no gravity, mass 1.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public class Collider2D : Component { }

    /// <summary>A box of this size around the object's position, scaled by its absolute scale.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position, reach = Half + other.Half;
            return Math.Abs(a.x - b.x) < reach.x && Math.Abs(a.y - b.y) < reach.y;
        }

        Vector2 Half => new Vector2(size.x * Math.Abs(transform.localScale.x), size.y * Math.Abs(transform.localScale.y)) * 0.5f;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        internal override void Cloned() => bools = new Dictionary<string, bool>(bools);
    }

    /// <summary>A placeholder for art: it has only a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        internal override string Show() => sprite == null ? null : "sprite " + sprite.name;
    }

    /// <summary>A placeholder for a sound: a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>Every clip this source played, in order.</summary>
        public List<AudioClip> played = new List<AudioClip>();
        double playingUntil;

        /// <summary>True while the last clip started lasts, in real time.</summary>
        public bool isPlaying => Engine.realClock < playingUntil;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            playingUntil = Engine.realClock + clip.length;
        }

        internal override void Cloned() => played = new List<AudioClip>();
    }

    /// <summary>Kept in a plain text file in the working folder, read at first use.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, string> saved;

        static Dictionary<string, string> Saved
        {
            get
            {
                if (saved != null) return saved;
                saved = File.Exists(FileName)
                    ? File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
                return saved;
            }
        }

        public static bool HasKey(string key) => Saved.ContainsKey(key);

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Saved.TryGetValue(key, out var value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static void SetFloat(string key, float value) => Saved[key] = value.ToString("R", CultureInfo.InvariantCulture);

        public static int GetInt(string key, int defaultValue = 0) =>
            Saved.TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static void SetInt(string key, int value) => Saved[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void Save() => File.WriteAllLines(FileName, Saved.Select(p => p.Key + "=" + p.Value));

        internal static void Clear() => Saved.Clear();
    }
}
