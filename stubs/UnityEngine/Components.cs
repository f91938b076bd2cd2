// Stand-in for the Unity engine: Animator (keeps its parameters; no animation system),
// AudioSource (keeps what it played, for the host to print), blank assets and renderers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }

        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool b && b; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float f ? f : 0; }
    }

    // A blank named placeholder for a sound asset.
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        // What was heard since the host last took it: the source's object and the clip.
        public static readonly List<(GameObject source, AudioClip clip)> played = new List<(GameObject, AudioClip)>();

        [NonSerialized] internal bool awoken;
        [NonSerialized] bool playing;
        public AudioClip clip;
        bool muted;

        // Unmuting a source that plays its clip makes the clip heard again.
        public bool mute
        {
            get { return muted; }
            set
            {
                bool was = muted;
                muted = value;
                if (was && !value && playing) PlayOneShot(clip);
            }
        }

        // Enabling a source that plays on awake plays its clip, as Unity does.
        internal override void OnEnabled()
        {
            if (!awoken || clip == null) return;
            playing = true;
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip sound)
        {
            if (sound != null && !mute && enabled && gameObject.activeInHierarchy) played.Add((gameObject, sound));
        }
    }

    // A blank named placeholder for an image asset.
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
    }
}
