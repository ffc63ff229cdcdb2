// A stand-in for the Unity engine, which cannot run here: the components and assets that Parallel's
// scripts use. They keep what is set on them; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        internal Renderer owner;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Color color = Color.white;
        public int renderQueue;

        public Material() { }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            color = source.color;
            renderQueue = source.renderQueue;
            values = new Dictionary<string, object>(source.values);
            keywords = new HashSet<string>(source.keywords);
        }

        public void SetFloat(string name, float value) => values[name] = value;
        public void SetInt(string name, int value) => values[name] = value;
        public void SetColor(string name, Color value) => values[name] = value;
        public Color GetColor(string name) => (Color)values[name];
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
    }

    public class Renderer : Component
    {
        Material[] slots = { new Material() };

        public bool enabled = true;

        public Material sharedMaterial { get => slots[0]; set => slots[0] = value; }

        public Material[] sharedMaterials { get => (Material[])slots.Clone(); set => slots = (Material[])value.Clone(); }

        //material and materials hand out the renderer's own copies, made on first use, as in Unity.
        public Material material { get => Own(0); set => slots[0] = value; }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < slots.Length; i++)
                    Own(i);
                return (Material[])slots.Clone();
            }
        }

        Material Own(int slot)
        {
            if (slots[slot].owner != this)
                slots[slot] = new Material(slots[slot]) { owner = this };
            return slots[slot];
        }
    }

    public static class DynamicGI
    {
        /// <summary>
        /// This stub does nothing, where Unity recomputes the renderer's global illumination from
        /// its materials.
        /// </summary>
        public static void UpdateMaterials(Renderer renderer) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        float level = 1;

        public bool playOnAwake = true;
        public float panStereo;
        public AudioClip lastOneShot;

        public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Here isPlaying stays true until Pause is called, while Unity clears it once the clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        string playing;

        /// <summary>
        /// This stub always returns true and never ends, while Unity's Play returns false for an
        /// animation it does not have and IsPlaying turns false when the animation ends.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Camera : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
        One = 1,
        OneMinusSrcAlpha = 10
    }
}
