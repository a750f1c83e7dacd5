// Stand-in for Unity's Animator: records the state and parameters, and fires the animation events that
// the start registers for a state or trigger (the plain stand-in for the missing clips).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>An event of a clip: when Key is played or triggered, Method is sent after Delay seconds.</summary>
        private class AnimatorEvent
        {
            public string key;
            public string method;
            public float delay;
            public object arg;
        }

        private List<AnimatorEvent> events = new List<AnimatorEvent>();
        private Dictionary<string, float> floats = new Dictionary<string, float>();
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public float speed { get; set; } = 1f;
        /// <summary>The state last given to Play.</summary>
        public string currentState { get; private set; }
        /// <summary>The trigger last set.</summary>
        public string lastTrigger { get; private set; }

        /// <summary>
        /// Registers an animation event: when the state stateOrTrigger is played or the trigger is set,
        /// methodName is sent (SendMessage, with arg if not null) to this GameObject after delaySeconds
        /// of game time. Events are copied by Instantiate.
        /// </summary>
        public void AddEvent(string stateOrTrigger, string methodName, float delaySeconds = 0f, object arg = null)
        {
            events.Add(new AnimatorEvent { key = stateOrTrigger, method = methodName, delay = delaySeconds, arg = arg });
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            currentState = stateName;
            Fire(stateName);
        }

        public void SetTrigger(string name)
        {
            lastTrigger = name;
            Fire(name);
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetFloat(string name, float value) { floats[name] = value; }

        private void Fire(string key)
        {
            if (!isActiveAndEnabled)
            {
                return;
            }
            foreach (AnimatorEvent e in events)
            {
                if (e.key != key)
                {
                    continue;
                }
                AnimatorEvent ev = e;
                float delay = speed > 0f ? ev.delay / speed : ev.delay;
                Engine.Schedule(delay, () =>
                {
                    if (isActiveAndEnabled)
                    {
                        gameObject.SendMessage(ev.method, ev.arg, SendMessageOptions.DontRequireReceiver);
                    }
                });
            }
        }
    }
}
