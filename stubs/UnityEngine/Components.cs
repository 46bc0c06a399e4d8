// Stand-in for the Unity engine: lights, materials, renderers, animators and audio hold plain state;
// nothing is drawn, animated or heard. PlayOneShot prints what would be heard.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(string name) { this.name = name; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Color GetColor(string propertyName)
        {
            Color c;
            return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0);
        }

        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }

        public override string ToString()
        {
            var text = new System.Text.StringBuilder(name);
            foreach (KeyValuePair<string, Color> kv in colors) text.Append(' ').Append(kv.Key).Append('=').Append(kv.Value);
            return text.ToString();
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        /// <summary>The last trigger set, standing for the state it would start.</summary>
        public string lastTrigger { get; private set; }

        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Keeps only the name: the length, channels, frequency and stream flag are ignored and
            // the clip holds no samples, whereas Unity builds a clip of that size.
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Console.WriteLine("[audio] " + name + ": " + (clip == null ? "none" : clip.name) + " " + volumeScale.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class AudioLowPassFilter : Behaviour { }

    public class AudioReverbFilter : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly System.Collections.Generic.List<UnityAction> listeners = new System.Collections.Generic.List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public bool resizeTextForBestFit;
        public float lineSpacing = 1f;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent { }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>Stand-in for the Standard Assets blur image effect: only whether it is on.</summary>
    public class Blur : UnityEngine.MonoBehaviour { }
}
