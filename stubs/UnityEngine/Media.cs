// Stands in for the Unity engine: textures, sounds, animations and materials, which print or keep what they are told.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);

        public void PlayOneShot(AudioClip clip, float volumeScale) =>
            Engine.Print(enabled ? "sound " + clip?.name : "Can not play a disabled audio source");
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animation : Behaviour
    {
        string playing;

        public void Play(string animation)
        {
            playing = animation;
            Engine.Print("animation " + animation);
        }

        /// <summary>
        /// This stays true once a clip is played, as nothing ends it here; Unity's turns false when
        /// the clip finishes.
        /// </summary>
        public bool IsPlaying(string name) => playing == name;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;

        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }
}
