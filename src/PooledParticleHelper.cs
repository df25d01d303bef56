/*
 * Ties the particle system to this object's active state, so a pooled object starts emitting when
 * enabled and stops when disabled.
 */
using UnityEngine;

public class PooledParticleHelper : MonoBehaviour {
    public ParticleSystem myParticles;
    private void OnEnable() {
        myParticles.enableEmission = true;
        myParticles.Play();
    }
    private void OnDisable() {
        myParticles.enableEmission = false;
        myParticles.Stop();
    }
}
