/*
 * Wind event that pushes the bricks and the dust particles with a force that swings between 0 and
 * 1 along a sine wave. Without autoStart it stops itself after 8 seconds. With autoStart it begins
 * 3 seconds after Start, and the timer does not stop it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Wind : InGameEvent {
	float _startTime, _runningTime;
	ParticleSystem _dust;
	public bool autoStart;
	public float horizontalForce = 8, verticalForce = 10;

	// Use this for initialization
	void Start () {
		if(autoStart)
			Invoke("_StartEvent", 3);
	}
	
	protected override void _StartEvent() {
		base._StartEvent();
		_dust = GameObject.Find("Dust").GetComponent<ParticleSystem>();
		_runningTime = 8;
		// Offsetting the start by pi/2 makes the sine begin at -1, so the force ramps from 0 up to
		// 1 after about 3.14 seconds.
		_startTime = Time.time + Mathf.PI/2;
		Singleton<EventManager>.Instance.DispatchEvent(new ParticleEvent(ParticleEvent.WIND_START));
	}

	protected override void _StopEvent(bool natural) {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.DispatchEvent(new ParticleEvent(ParticleEvent.WIND_STOP));
		}
	}

	void FixedUpdate() {
		if (_started) {
			float totalForce = (Mathf.Sin(Time.time - _startTime)+1)/2;
			ParticleSystem.Particle[] particles = new ParticleSystem.Particle[_dust.particleCount];
			int particleCount = _dust.GetParticles(particles);
			for (int i = 0; i < particleCount; i++) {
				Vector3 vel = particles[i].velocity;
				// Dust speed in z is the force times 10 times the particle size, plus 0.2.
				vel.z = totalForce*10*particles[i].size+.2f;
				particles[i].velocity = vel;
			}
			_dust.SetParticles(particles, particles.Length);

			foreach (Brick brick in Singleton<BrickManager>.Instance.bricks) {
				// The brick being steered is skipped, so only the other bricks get the push.
				if (brick != Singleton<BrickManager>.Instance.currentBrick) {
					brick.gameObject.rigidbody.AddForce(new Vector3(totalForce*horizontalForce, totalForce*verticalForce, 0));
				}
			}
			_runningTime -= Time.deltaTime;
			if (_runningTime <= 0 && !autoStart) {
				Stop(true);	
			}
		}
	}
}
