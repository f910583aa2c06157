/*
 * Moves an animated object toward a target transform with a two-state machine that runs every
 * frame. While idle, any x difference from the target starts a coroutine that waits delay seconds
 * and then switches to chasing. While chasing, the object moves straight at the target at 8 units
 * per second. Once within 0.1 units it snaps onto the target and returns to idle. The coroutine
 * flag stops a second wait from starting while one is pending.
 */
using UnityEngine;
using System.Collections;

public class CoinsStoreChicken : MonoBehaviour
{
    private enum Statement { Chasing, Idle }

    public float delay;
    public Animator animatorComponent;
    public Transform target;
    
    bool coroutine;
    Statement state = Statement.Idle;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        Behaviour();
	}

    void Behaviour()
    {
        switch(state)
        {
            case Statement.Chasing:
                Chase();
                break;
            case Statement.Idle:
                Targeting();
                break;
        }
    }

    void Chase()
    {
        // Only x is compared, so a target that differs only in y or z neither starts nor continues
        // movement.
        if (target.position.x != transform.position.x)
        {
            Vector3 dir = target.position - transform.position;
            transform.Translate(dir.normalized * Time.deltaTime * 8f, Space.World);

            Catching();
        }
    }

    void Catching()
    {
        if (Vector3.Distance(target.position, transform.position) < 0.1f)
        {
            // Snapping removes the small leftover gap, so the x values match and Targeting does
            // not start a new wait.
            transform.position = target.position;
            SetIdleState();
        }
    }

    void SetIdleState()
    {
        animatorComponent.SetTrigger("idle");
        state = Statement.Idle;
    }

    void Targeting()
    {
        if (target.position.x != transform.position.x)
        {
            if (coroutine == false)
            {
                StartCoroutine(PrepareToGo());
            }
        }
    }

    void SetChasingState()
    {
        animatorComponent.SetTrigger("chase");
        state = Statement.Chasing;
    }

    IEnumerator PrepareToGo()
    {
        coroutine = true;

        yield return new WaitForSeconds(delay);
        SetChasingState();

        // The flag is cleared one frame after the switch to chasing, so Targeting cannot queue
        // another wait during that frame.
        yield return null;
        coroutine = false;
    }

    public void ChangeTarget()
    {
        Debug.Log("change target");
    }
}
