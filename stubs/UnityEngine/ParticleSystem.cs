// Stand-in for UnityEngine.ParticleSystem (Unity engine): play/stop/pause flags (with the child systems, as in the engine); no particles are made.
namespace UnityEngine
{
	/// <summary>
	/// Play, stop and pause flags spread over this system and, by default, every ParticleSystem
	/// below it; nothing is emitted.
	/// </summary>
	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		bool m_Paused;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing && !m_Paused; } }
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float duration { get; set; } = 5f;
		public float time { get; set; }
		/// <summary>
		/// Always 0 here, where Unity counts the live particles.
		/// </summary>
		public int particleCount { get { return 0; } }

		public void Play() { Play(true); }
		public void Stop() { Stop(true); }
		public void Pause() { Pause(true); }
		public void Clear() { }
		public void Clear(bool withChildren) { }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.m_Playing = true;
				p.m_Paused = false;
			}
		}

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.m_Playing = false;
				p.m_Paused = false;
			}
		}

		public void Pause(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				if (p.m_Playing) p.m_Paused = true;
			}
		}

		// Advances the system by t seconds and leaves it paused, as the engine does.
		public void Simulate(float t)
		{
			Simulate(t, true, true);
		}

		public void Simulate(float t, bool withChildren, bool restart)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.time = restart ? t : p.time + t;
				p.m_Playing = true;
				p.m_Paused = true;
			}
		}

		public bool IsAlive() { return isPlaying; }

		ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? gameObject.GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
		}
	}
}
