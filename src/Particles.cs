/*
 * Scene singleton that holds preset particle systems. Awake stores the newest instance in the
 * static field. Each Emit method moves the matching system to the given world position and emits a
 * fixed-size burst there. One system serves every request of its kind, so each call moves it to
 * the new position.
 */
using UnityEngine;

public class Particles : MonoBehaviour
{
    public static Particles instance;

    public ParticleSystem dust_burst_particles;
    public ParticleSystem coin_burst_particles;
    public ParticleSystem explosion_particles;
    public ParticleSystem saw_blood_particles;
    public ParticleSystem bomb_blood_particles;
    public ParticleSystem collectingItemParticles;
    public ParticleSystem reviveParticles;

    private void Awake()
    {
        instance = this;
    }

    public void EmitReviveParticles(Vector3 position)
    {
        reviveParticles.transform.position = position;
        // Revive bursts emit 10 particles, saw blood emits 20, and every other burst emits 15.
        reviveParticles.Emit(10);
    }
    
    public void EmitCollectingItemParticles(Vector3 position)
    {
        collectingItemParticles.transform.position = position;
        collectingItemParticles.Emit(15);
    }
    
    public void EmitDustParticles(Vector3 position)
    {
        dust_burst_particles.transform.position = position;
        dust_burst_particles.Emit(15);
    }

    public void EmitCoinCollectingParticles(Vector3 position)
    {
        coin_burst_particles.transform.position = position;
        coin_burst_particles.Emit(15);
    }

    public void EmitExplosionParticles(Vector3 position)
    {
        explosion_particles.transform.position = position;
        explosion_particles.Emit(15);
    }

    public void EmitSawBloodParticles(Vector3 position)
    {
        saw_blood_particles.transform.position = position;
        saw_blood_particles.Emit(20);
    }

    public void EmitBombBloodParticles(Vector3 position)
    {
        bomb_blood_particles.transform.position = position;
        bomb_blood_particles.Emit(15);
    }
}
