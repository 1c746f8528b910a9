// Stand-in for the engine's Animator. The player gives a state its clip's length and event function names;
// the events are sent to the GameObject when the clip's length has passed after Play. There is no animator
// controller here, so a trigger changes nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, Tuple<float, string[]>> clips = new Dictionary<string, Tuple<float, string[]>>();
        string[] events;
        float eventTime;

        public void AddClip(string stateName, float length, params string[] clipEvents)
        {
            clips[stateName] = Tuple.Create(length, clipEvents);
        }

        public void Play(string stateName)
        {
            Tuple<float, string[]> clip;
            events = clips.TryGetValue(stateName, out clip) ? clip.Item2 : null;
            eventTime = Time.time + (clip == null ? 0 : clip.Item1);
        }

        public void SetTrigger(string name)
        {
        }

        internal void Events()
        {
            if (events == null || Time.time < eventTime - 0.001f)
                return;
            string[] due = events;
            events = null;
            foreach (string message in due)
                Engine.SendMessage(gameObject, message);
        }
    }
}
