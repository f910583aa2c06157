/*
 * Handles a single coin pickup. The first touch emits particles and reports the coin to the game
 * handles. It then either destroys objToDestroy or, when sleepForReinit is set, hides it and
 * disables the collider so that Reinitialize can restore the coin.
 */
using UnityEngine;

public class CollectableCoin : ReinitializableObject
{
  public Collider coinCollider;
  public bool sleepForReinit;
  public bool TimeWarpDisabled;
  public GameObject objToDestroy;
  public Animation animationComponent;
  private bool _isActive = true;

  public override void Reinitialize ()
  {
    AwakeCoin ();
  }

  public void InteractWithCharacter()
  {
    // _isActive blocks a second collection until Reinitialize sets it back to true.
    if (_isActive)
    {
      _isActive = false;
      Particles.instance.EmitCoinCollectingParticles(transform.position);
      NotifyGameAboutCoinCollected();
      if (!sleepForReinit)
      {
        DestroyCoin();          
      }
      else
      {
        SleepCoin();
      }
    }
  }

  private void NotifyGameAboutCoinCollected()
  {
    if (CylaLin.Handles.instance != null)
    {
      CylaLin.Handles.instance.OnCoinCollected();
    }
  }

  private void DestroyCoin()
  {
    Destroy(objToDestroy);
  }

  private void SleepCoin()
  {
    coinCollider.enabled = false;
    objToDestroy.SetActive (false);
  }

  private void AwakeCoin()
  {
    _isActive = true;
    coinCollider.enabled = true;
    objToDestroy.SetActive (true);
  }

  private void OnDrawGizmos()
  {
    Gizmos.DrawWireSphere (transform.position, 0.5f);
  }
}
