// Stand-in for the engine's AudioSource: prints the clip that plays; it plays for the clip's length.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float endTime = -1;

        public bool loop { get; set; }

        public bool isPlaying
        {
            get { return Time.time < endTime; }
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("{0} plays {1}", name, clip.name);
            endTime = Math.Max(endTime, Time.time + clip.length);
        }

        public void Stop()
        {
            Console.WriteLine("{0} stops", name);
            endTime = -1;
        }
    }
}
