// Stand-in for the Unity engine (not Unity's code): cameras, animation, sound, particles, navigation
// and UI parts. There is no art or sound data: clips are names with a length, and a part that a
// player would see or hear start prints a line.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class AnimationState
    {
        public float speed = 1, time, length;
        internal bool playing;
    }

    /// <summary>Legacy animation: named clips that play once, forwards or backwards by speed.</summary>
    public class Animation : MonoBehaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states[name];

        public void AddClip(string name, float length) => states[name] = new AnimationState { length = length };

        public void Play(string animation)
        {
            foreach (var s in states.Values) s.playing = false;
            var state = states[animation];
            if (state.speed >= 0 ? state.time >= state.length : state.time <= 0) state.time = state.speed >= 0 ? 0 : state.length;
            state.playing = true;
            Engine.Print("animation " + gameObject.name + ": " + animation + (state.speed < 0 ? " backwards" : ""));
        }

        public void CrossFade(string animation) => Play(animation);
        public bool IsPlaying(string name) => states[name].playing;

        void Update()
        {
            foreach (var s in states.Values.Where(s => s.playing))
            {
                s.time += Time.deltaTime * s.speed;
                s.playing = s.time >= 0 && s.time <= s.length;
            }
        }

        internal override void Cloned()
        {
            base.Cloned();
            states = states.ToDictionary(p => p.Key, p => new AnimationState { length = p.Value.length });
        }
    }

    public class Animator : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays in real time, unaffected by the time scale.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        double endsAt;

        public bool isPlaying => playing && clip != null && (loop || Engine.clock < endsAt);

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            endsAt = Engine.clock + clip.length;
            Engine.Print("sound " + gameObject.name + ": " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying) Engine.Print("sound " + gameObject.name + " stopped");
            playing = false;
        }
    }

    public class ParticleSystem : Component
    {
        bool emitting;

        public EmissionModule emission => new EmissionModule { system = this };

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public bool enabled
            {
                get => system.emitting;
                set
                {
                    if (system.emitting != value) Engine.Print("particles " + system.gameObject.name + (value ? " on" : " off"));
                    system.emitting = value;
                }
            }
        }
    }

    public class MeshRenderer : Behaviour
    {
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks in a straight line to its destination at its speed, and stops at the stopping
    /// distance from it: exactly on the point when that is 0.</summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        void Update()
        {
            var toGo = destination - transform.position;
            float distance = toGo.magnitude, step = System.Math.Min(speed * Time.deltaTime, distance - stoppingDistance);
            if (!hasPath || step <= 0) return;
            transform.position = step == distance ? destination : transform.position + toGo * (step / distance);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        string shownText;

        public string text
        {
            get => shownText;
            set
            {
                shownText = value;
                Engine.Print("text " + gameObject.name + ": \"" + value + "\"");
            }
        }
    }

    /// <summary>A button with the calls a scene wires to its click: a method on a behaviour, with
    /// an argument or none.</summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public MonoBehaviour[] targets = new MonoBehaviour[0];
        public string[] methods = new string[0], arguments = new string[0];

        public void AddListener(MonoBehaviour target, string method, string argument = null)
        {
            targets = targets.Append(target).ToArray();
            methods = methods.Append(method).ToArray();
            arguments = arguments.Append(argument).ToArray();
        }

        public void Click()
        {
            for (int i = 0; i < targets.Length; i++) Engine.Call(targets[i], methods[i], arguments[i]);
        }
    }
}
