/*
 * On interaction, emits particles, counts the item toward the daily challenge if one exists, then
 * deactivates itself.
 */
using UnityEngine;

namespace EverydayCollecting
{
    public class EverydayCollectableItem : MonoBehaviour
    {
        public void InteractWithCharacter()
        {
            Particles.instance.EmitCollectingItemParticles(transform.position);
            if (CollectingChallenge.instance != null)
            {
                CollectingChallenge.instance.OnItemCollected();
            }
            gameObject.SetActive(false);
        }
    }
}
