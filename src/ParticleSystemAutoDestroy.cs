/*
 * Destroys this GameObject once its ParticleSystem reports IsAlive false; an object without a
 * ParticleSystem is never destroyed.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour {

    private ParticleSystem ps;

    private void Start() {
        ps = GetComponent<ParticleSystem>();
    }

    private void Update() {
        if (ps && !ps.IsAlive()) { 
            Destroy(gameObject);
        }
    }

}
