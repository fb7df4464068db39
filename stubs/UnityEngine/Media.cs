// Stand-in for the Unity engine: sound, animation, materials, UI and the audio mixer; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Sounds and snapshot changes become text lines in EngineHost.Events, while animator bools,
    /// colours and text are plain fields.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    /// <summary>Plays for the clip's length.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        float until = float.NegativeInfinity;

        public bool isPlaying => Time.time < until;
        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            until = Math.Max(until, Time.time + clip.length);
            EngineHost.Events.Add("sound " + clip.name + " from " + gameObject.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            // Unity destroys this object once the clip has played, but this stub never does.
            GameObject player = new GameObject("One shot audio");
            player.transform.position = position;
            player.AddComponent<AudioSource>().PlayOneShot(clip);
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = { new Material() };
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        public void TransitionTo(float timeToReach)
        {
            EngineHost.Snapshot = this;
            EngineHost.Events.Add("snapshot " + name + " in force over " + timeToReach + " s");
        }
    }
}
