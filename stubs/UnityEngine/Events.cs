// Stand-in for Unity's UnityEngine.Events: UnityAction and UnityEvent (listeners run in the order added).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> calls;

        List<UnityAction> Calls { get { return calls ?? (calls = new List<UnityAction>()); } }

        public void AddListener(UnityAction call) { Calls.Add(call); }
        public void Invoke() { foreach (UnityAction a in Calls.ToArray()) a(); }

        /// <summary>
        /// For Instantiate: a copy of this event whose listeners call remap(target) instead of their
        /// target, as a prefab's inspector-wired calls point at the copied hierarchy.
        /// </summary>
        internal UnityEvent Clone(Func<object, object> remap)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (UnityAction a in Calls)
            {
                object t = a.Target == null ? null : remap(a.Target);
                copy.Calls.Add(t == null || t == a.Target ? a : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), t, a.Method));
            }
            return copy;
        }
    }
}
