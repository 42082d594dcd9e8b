// Stand-in for the Unity engine: the audio mixer, the UI and the text components, holding the
// values the game sets and reads. Handlers are plain delegates that the host wires.
using System;
using UnityEngine;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly System.Collections.Generic.Dictionary<string, float> parameters =
            new System.Collections.Generic.Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float minValue, maxValue = 1;
        public Action<float> onValueChanged;
        float current;

        /// <summary>Kept within minValue..maxValue; a change runs onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                value = Math.Clamp(value, minValue, maxValue);
                if (value == current) return;
                current = value;
                onValueChanged?.Invoke(value);
            }
        }

        internal override string Show() => "slider " + Vector3.Format(value);
    }

    public class Toggle : Component
    {
        public bool isOn;
        internal override string Show() => isOn ? "toggle on" : "toggle off";
    }

    public class Image : Component
    {
        public Sprite sprite;
        internal override string Show() => sprite == null ? null : "image " + sprite.name;
    }

    /// <summary>A labelled button; the host runs onClick on a click and onHover under the pointer.</summary>
    public class Button : Component
    {
        public string label;
        public Action onClick, onHover;
        internal override string Show() => "[" + label + "]";
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text = "";
        internal override string Show() => text == "" ? null : "\"" + text.Replace("\n", " / ") + "\"";
    }

    public class TMP_Dropdown : Component
    {
        public int value;
        internal override string Show() => "dropdown " + value;
    }
}
