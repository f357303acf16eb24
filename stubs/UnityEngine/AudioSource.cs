// Stand-in for UnityEngine.AudioSource (Unity engine): holds its clip and settings; Play marks it playing for the clip's length (in unscaled time) or until Stop when looping; no sound is made.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		bool m_Paused;
		double m_StartTime;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public int priority { get; set; } = 128;
		public UnityEngine.Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused) return false;
				if (loop) return true;
				float length = clip != null ? clip.length : 0f;
				return Time.s_UnscaledTime - m_StartTime < length;
			}
		}

		public float time
		{
			get { return m_Playing ? (float)(Time.s_UnscaledTime - m_StartTime) : 0f; }
			set { m_StartTime = Time.s_UnscaledTime - value; }
		}

		public void Play()
		{
			m_Playing = clip != null;
			m_Paused = false;
			m_StartTime = Time.s_UnscaledTime;
		}

		public void Play(ulong delay)
		{
			Play();
		}

		public void PlayDelayed(float delay)
		{
			Play();
		}

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
		}

		public void Pause()
		{
			m_Paused = true;
		}

		public void UnPause()
		{
			m_Paused = false;
		}
	}
}
