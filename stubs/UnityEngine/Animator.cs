// Stand-in for the engine's Animator. The player gives a state its clip's length and event function names;
// the events are sent to the GameObject when the clip's length has passed after Play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, Tuple<float, string[]>> clips = new Dictionary<string, Tuple<float, string[]>>();
        float eventTime = -1;

        public string state { get; private set; }

        public void AddClip(string stateName, float length, params string[] events)
        {
            clips[stateName] = Tuple.Create(length, events);
        }

        public void Play(string stateName)
        {
            state = stateName;
            eventTime = clips.ContainsKey(stateName) ? Time.time + clips[stateName].Item1 : -1;
        }

        public void SetTrigger(string name)
        {
            state = name;
        }

        internal void Events()
        {
            if (eventTime < 0 || Time.time < eventTime - 0.001f)
                return;
            eventTime = -1;
            foreach (string message in clips[state].Item2)
                Engine.SendMessage(gameObject, message);
        }
    }
}
