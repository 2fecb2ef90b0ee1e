// Stand-in for the Unity engine's camera, animation, sound and drawing components. Nothing is drawn
// or played: they keep the state that the scripts set (text, colour, clip, animation state).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A perspective camera; Camera.main is the active one tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                // Does not check that the camera is enabled, unlike Unity, whose Camera.main gives
                // only an enabled camera tagged MainCamera.
                GameObject g = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        float tanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
        float aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 p)
        {
            var local = new Vector3((p.x / Screen.width * 2 - 1) * tanHalf * aspect, (p.y / Screen.height * 2 - 1) * tanHalf, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((l.x / l.z / (tanHalf * aspect) + 1) / 2 * Screen.width, (l.y / l.z / tanHalf + 1) / 2 * Screen.height, l.z);
        }
    }

    /// <summary>Keeps the state, bools and integers that the scripts set.</summary>
    public class Animator : Behaviour
    {
        public string state = "";
        Dictionary<string, object> parameters;
        Dictionary<string, object> values { get { return parameters ?? (parameters = new Dictionary<string, object>()); } }
        public void Play(string name) { state = name; }
        /// <summary>
        /// The state changes at once and the time is ignored, unlike Unity, which blends over it.
        /// </summary>
        public void CrossFade(string name, float time) { state = name; }
        public void SetBool(string name, bool value) { values[name] = value; }
        public void SetInteger(string name, int value) { values[name] = value; }
        public int GetInteger(string name) { return values.TryGetValue(name, out object v) ? (int)v : 0; }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        public string playing = "";
        Dictionary<string, AnimationState> states;
        public AnimationState this[string name]
        {
            get
            {
                if (states == null) states = new Dictionary<string, AnimationState>();
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
                return s;
            }
        }
        public void CrossFade(string name, float time) { playing = name; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    /// <summary>A named placeholder: there is no sound data.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Plays nothing and keeps no record, unlike Unity, which plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip shot) { }
    }

    /// <summary>A named placeholder material with a colour.</summary>
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material("Font Material");
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
