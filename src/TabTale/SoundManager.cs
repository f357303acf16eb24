// Stand-in for the SDK's TabTale.SoundManager (in src/ because it takes the game's TabTale.SoundLayer): keeps what plays on each layer in memory and writes a log line; there is no audio output.
using System.Collections.Generic;
using UnityEngine;

namespace TabTale
{
    public class SoundManager
    {
        private Dictionary<SoundLayer, List<string>> m_Playing = new Dictionary<SoundLayer, List<string>>();

        /// <summary>
        /// True while every layer is muted.
        /// </summary>
        public bool Muted { get; private set; }

        public void PlaySound(List<string> sounds, SoundLayer layer, bool loop)
        {
            Play(sounds, layer, loop ? "looped" : "once");
        }

        public void PlayTimedSound(List<string> sounds, SoundLayer layer, float timeToPlay)
        {
            Play(sounds, layer, "for " + timeToPlay + " s");
        }

        public void StopSoundLayer(SoundLayer layer)
        {
            m_Playing.Remove(layer);
        }

        public void MuteAllLayers()
        {
            Muted = true;
            Debug.Log("[SoundManager] muted");
        }

        public void UnMuteAllLayers()
        {
            Muted = false;
            Debug.Log("[SoundManager] unmuted");
        }

        /// <summary>
        /// The sounds started on the layer since it was last stopped.
        /// </summary>
        public List<string> GetPlaying(SoundLayer layer)
        {
            List<string> sounds;
            return m_Playing.TryGetValue(layer, out sounds) ? sounds : new List<string>();
        }

        private void Play(List<string> sounds, SoundLayer layer, string how)
        {
            if (!m_Playing.ContainsKey(layer))
            {
                m_Playing[layer] = new List<string>();
            }
            m_Playing[layer].AddRange(sounds);
            Debug.Log("[SoundManager] " + layer + " plays " + string.Join(", ", sounds.ToArray()) + " " + how + (Muted ? " (muted)" : ""));
        }
    }
}
