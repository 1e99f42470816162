// Stand-in for the audio engine (FMODUnity): no sound. Every event played is recorded with its
// position in RuntimeManager.played, where a host or test can read it; an emitter keeps its state.
using System.Collections.Generic;
using UnityEngine;

namespace FMODUnity
{
    public class EventRefAttribute : System.Attribute
    {
    }

    public static class RuntimeManager
    {
        public static readonly List<(string path, Vector3 position)> played = new List<(string path, Vector3 position)>();

        public static void PlayOneShot(string path, Vector3 position) => played.Add((path, position));

        // The same, but an empty path plays nothing.
        public static void PlayOneShotSafe(string path, Vector3 position)
        {
            if (!string.IsNullOrEmpty(path))
            {
                PlayOneShot(path, position);
            }
        }
    }

    public class StudioEventEmitter : MonoBehaviour
    {
        [EventRef]
        public string Event = string.Empty;
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        bool playing;

        public void Play()
        {
            playing = true;
            RuntimeManager.PlayOneShot(Event, transform.position);
        }

        public void Stop() => playing = false;
        public bool IsPlaying() => playing;
        public float GetParameter(string name) => parameters.TryGetValue(name, out float value) ? value : 0f;
        public void SetParameter(string name, float value) => parameters[name] = value;
    }
}
