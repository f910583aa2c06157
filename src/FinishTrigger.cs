/*
 * Any collider entering the trigger reports the finish to Handles; Confetti emits fifty particles
 * from the assigned system.
 */
using UnityEngine;

// The finish of an adventure level.
public class FinishTrigger : MonoBehaviour
{
    public static FinishTrigger instance;

    public ParticleSystem confettiParticles;

    void Awake()
    {
        instance = this;
    }

    void OnTriggerEnter(Collider other)
    {
        CylaLin.Handles.instance.OnPlayerFinished();
    }

    public void Confetti()
    {
        confettiParticles.Emit(50);
    }
}
