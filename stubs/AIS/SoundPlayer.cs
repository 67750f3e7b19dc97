// Stand-in for the studio SDK (AIS): SoundPlayer, one-shot 2D sounds through the engine's audio.
using UnityEngine;

namespace AIS
{
    public static class SoundPlayer
    {
        static AudioSource source;

        public static void Play2DSound(AudioClip clip, float volume)
        {
            if (!source)
            {
                source = new GameObject("2D sound").AddComponent<AudioSource>();
            }
            source.PlayOneShot(clip, volume);
        }
    }
}
