// Stand-in for Unity's UnityEngine.ParticleSystem (engine not available here): particles emitted, moved and aged each frame; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		/// <summary>
		/// This stub's particle carries only position, velocity, lifetime and size, while Unity's
		/// particle also carries color, rotation and other values.
		/// </summary>
		public struct Particle
		{
			public Vector3 position { get; set; }
			public Vector3 velocity { get; set; }
			public float lifetime { get; set; }
			public float size { get; set; }
		}

		readonly List<Particle> _particles = new List<Particle>();
		bool _playing, _played;
		float _playTime, _emitDebt;

		public bool loop = true;
		public bool playOnAwake = true;
		public float duration = 5f;
		public float emissionRate = 10f;
		public bool enableEmission = true;
		public float startLifetime = 5f;
		public float startSpeed = 5f;
		public float startSize = 1f;
		public int maxParticles = 1000;

		public int particleCount { get { return _particles.Count; } }

		IEnumerable<ParticleSystem> With(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }

		public void Play(bool withChildren = true) { foreach (ParticleSystem p in With(withChildren)) { p._playing = p._played = true; p._playTime = 0f; } }
		public void Stop(bool withChildren = true) { foreach (ParticleSystem p in With(withChildren)) { p._playing = false; p._played = true; } }
		public void Clear(bool withChildren = true) { foreach (ParticleSystem p in With(withChildren)) p._particles.Clear(); }
		public bool IsAlive(bool withChildren = true)
		{
			foreach (ParticleSystem p in With(withChildren)) if (p._playing || p._particles.Count > 0 || (!p._played && p.playOnAwake)) return true;
			return false;
		}

		public void Emit(int count)
		{
			// Every emitted particle starts at the transform's position and moves straight along
			// forward at startSpeed, while Unity spreads emitted particles according to the
			// system's shape settings.
			for (int i = 0; i < count && _particles.Count < maxParticles; i++)
				_particles.Add(new Particle { position = transform.position, velocity = transform.forward * startSpeed, lifetime = startLifetime, size = startSize });
		}

		public int GetParticles(Particle[] particles)
		{
			int n = Mathf.Min(particles.Length, _particles.Count);
			_particles.CopyTo(0, particles, 0, n);
			return n;
		}
		public void SetParticles(Particle[] particles, int size)
		{
			_particles.Clear();
			for (int i = 0; i < size && i < particles.Length; i++) _particles.Add(particles[i]);
		}

		/// <summary>Called by the frame loop: plays on awake, emits while playing, moves and ages the particles.</summary>
		internal void Advance(float dt)
		{
			if (!_played && playOnAwake) Play(false);
			for (int i = _particles.Count - 1; i >= 0; i--)
			{
				Particle p = _particles[i];
				p.lifetime -= dt;
				p.position += p.velocity * dt;
				if (p.lifetime <= 0f) _particles.RemoveAt(i);
				else _particles[i] = p;
			}
			if (!_playing) return;
			_playTime += dt;
			if (enableEmission)
			{
				_emitDebt += emissionRate * dt;
				int n = (int)_emitDebt;
				_emitDebt -= n;
				Emit(n);
			}
			if (!loop && _playTime >= duration) _playing = false;
		}
	}
}
