// Stand-in for the game engine (UnityEngine): sound, particles, animation, text and art. There is no
// device, so what would be heard or seen is printed, a line for each thing that plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        /// <summary>
        /// This stays true until Stop, whereas in Unity it turns false when the clip ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Say("plays " + clip);
        }

        public void PlayDelayed(float delay)
        {
            isPlaying = true;
            Say("plays " + clip + " in " + delay + " s");
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1)
        {
            // volumeScale is ignored here; Unity scales by it.
            Say("plays " + oneShot + " once");
        }

        public void Stop()
        {
            isPlaying = false;
        }

        void Say(string what)
        {
            if (!mute)
            {
                Console.WriteLine("[sound] " + name + " " + what);
            }
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine("[particles] " + name + " plays");
        }

        public void Stop()
        {
        }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string state]
        {
            get
            {
                if (!states.ContainsKey(state))
                {
                    states[state] = new AnimationState { name = state };
                }
                return states[state];
            }
        }

        public void Play(string state)
        {
            Console.WriteLine("[animation] " + name + " plays " + state + " at speed " + this[state].speed);
        }
    }

    public class TextMesh : Component
    {
        public string text;
        public float characterSize = 1;
        public Color color = Color.white;
    }

    public class Texture2D : Object
    {
        public Texture2D(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Texture2D mainTexture;

        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }
}
