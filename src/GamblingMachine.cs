/*
 * Wraps the gift machine's Animator: Play methods set named triggers, and some On methods relay
 * progress to inspector-assigned UnityEvents for the dropped, flown and shown present. The first
 * instance to wake becomes the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;

public class GamblingMachine : MonoBehaviour
{
	public static GamblingMachine instance;

	public Animator animatorComponent;

    public UnityEvent onPresentDroped;
    public UnityEvent onPresentFlied;
    public UnityEvent onGiftShowed;
    /// <summary>
    /// Cleared by PlayPunched and set again 0.3 s later. PlayPunched does not check it itself, so
    /// callers must test it before punching.
    /// </summary>
    public bool isPunchAllowed = true;

    public Transform pivotOfPresent;
	void Awake()
	{
		Singleton();
	}

	void Singleton()
	{
		if(instance == null)
		{
			instance = this;
		}
	}

	public Transform GetPresentTransform()
	{
		return pivotOfPresent;
	}

   
	public void PlayIdle()
	{
		animatorComponent.SetTrigger("idle");
	}

	public void PlayPunched()
	{
		isPunchAllowed = false;
        animatorComponent.SetTrigger("punch");
        StartCoroutine(Coroutine_DelayPunching());
	}

    /// <summary>
    /// Every PlayPunched call starts its own timer, each of which sets the flag back to true when
    /// it finishes.
    /// </summary>
    IEnumerator Coroutine_DelayPunching()
    {
        yield return new WaitForSeconds(0.3f);
        isPunchAllowed = true;
        yield return null;
    }

	public void PlayAction()
	{
		animatorComponent.SetTrigger("action");
	}

	public void PlayPresentFlight()
	{
		animatorComponent.SetTrigger("present");
	}

	public void PlayPresentOpen()
	{
		animatorComponent.SetTrigger("opening");
	}

    
	// EVENTS
	#region Events
	public void OnMachineScreamWhenOpens()
	{
	}

	public void OnOpeningDoor()
	{
	}

    public void OnStartShaking()
    {
    }

    public void OnShakingComplete()
    {
    }

    public void OnPresentDroped()
    {
        // Invoked only when an event object is assigned.
        if (onPresentDroped != null)
            onPresentDroped.Invoke();
    }

    public void OnPresentFlied()
    {
        if (onPresentFlied != null) 
            onPresentFlied.Invoke();
    }

	public void OnPresentFlight()
	{
	}

	public void OnPresentOpen()
	{
	}

	
    public void OnGiftShowed()
    {
        if (onGiftShowed != null)
            onGiftShowed.Invoke();
    }	
	#endregion
}
