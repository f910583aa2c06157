/*
 * Runs two countdowns side by side while W is held. One subtracts one per frame, so its real
 * duration depends on the frame rate. The other subtracts Time.deltaTime, so it lasts
 * floatDuration seconds. For example, intDuration 60 takes one second at 60 frames per second but
 * two seconds at 30. Each timer logs once when it crosses zero, and S restores both.
 */
using UnityEngine;

public class IntToFloatTimers : MonoBehaviour
{
    public int intDuration;
    public float floatDuration;

    int _intTimer;
    float _floatTimer;
    // Start is called before the first frame update
    void Start()
    {
        ResetTimers();
    }

    void ResetTimers()
    {
        _intTimer = intDuration;
        _floatTimer = floatDuration;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.W))
        {
            if(_intTimer > 0)
            {
                _intTimer--;
                if(_intTimer <= 0)
                {
                    // Logs only the millisecond part of the wall-clock time, for comparing the two
                    // finish moments.
                    Debug.Log("Int Finished " + System.DateTime.Now.Millisecond.ToString());
                }
            }
            if(_floatTimer > 0f)
            {
                _floatTimer -= Time.deltaTime;
                if (_floatTimer <= 0f)
                {
                    Debug.Log("Float Finished " + System.DateTime.Now.Millisecond.ToString());
                }
            }
        }

        if(Input.GetKeyDown(KeyCode.S))
        {
            ResetTimers();
        }
    }
}
