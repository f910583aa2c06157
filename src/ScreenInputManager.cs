/*
 * Reads only the first touch each frame and classifies the gesture when that finger lifts. A begin
 * records the start point, and moving or holding updates the end point. On lift, a path shorter
 * than minSwipeLength, measured as a fraction of screen width, raises touch. A longer path raises
 * one of the four swipe events according to its dominant axis and direction. Horizontal swipes
 * also raise OnSwipeEvent.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;


public class ScreenInputManager : MonoBehaviour
{
    public UnityEvent touch;
    public UnityEvent swipeRight; /* Listener 1 */
    public UnityEvent swipeLeft;  /* Listener 2 */
    public UnityEvent swipeUp;
    public UnityEvent swipeDown;
    public UnityEvent OnSwipeEvent;


    /// <summary>
    /// Screen swipe variables
    /// </summary>

    // User input
    bool touch_hit;
    bool touch_down;
    bool touch_up;
    Vector2 position;
    /// <summary>
    /// Measured as a fraction of Screen.width, not in pixels: with 0.1 on a 1080-pixel-wide screen,
    /// paths shorter than 108 pixels count as taps.
    /// </summary>
    public float minSwipeLength;


    /// <summary>
    /// Kept between frames so that the lift frame can compare them with the begin point.
    /// </summary>
    Vector2 startPosition;
    Vector2 endPosition;

    void Update()
    {
        this.Processing_Input();
    }

    void Processing_Input()
    {
        if (this.User_Input() == true)
        {
            // Processing pressing - called first because it will be first touch (entrypoint Began)
            if (touch_hit)
            {
                // Setting the end point to the start as well makes a tap with no movement measure
                // zero length.
                startPosition = position;
                endPosition = position;
            }

            // Processing leaving
            if (touch_down)
            {
                endPosition = position;
            }

            // Processing releasing
            if (touch_up)
            {
                // endPosition holds the last Moved or Stationary position, because the lift
                // position is not copied into it. For example, 270 pixels on a 1080-pixel screen
                // gives 0.25, which is a swipe when minSwipeLength is 0.1.
                float lenghtOfScreenSwipe = Vector2.Distance(startPosition, endPosition);
                float relativeSwipeLength = lenghtOfScreenSwipe / Screen.width;

                if (relativeSwipeLength < minSwipeLength)
                {
                    Process_Touch(startPosition);
                }
                else
                {
                    Process_Swipe(startPosition, endPosition);
                }
            }
        }
    }

    void Process_Swipe(Vector2 start, Vector2 end)
    {
        // Reads the fields, which match the arguments at the only call. When the two axis lengths
        // are equal, or the points coincide, no event fires.
        float xLen = Mathf.Abs(endPosition.x - startPosition.x);
        float yLen = Mathf.Abs(endPosition.y - startPosition.y);

        if (xLen > yLen) /* В случае, если желтый слайдер (координата Х) больше красного слайдера (координата Y) горизонтальный свайп */
        {
            if (startPosition.x < endPosition.x) /* Если координата Х в точке окончания свайпа больше, чес в точке начала свайпа */
            {
                this.RightSwipe();
            }
            else if (startPosition.x > endPosition.x)
            {
                this.LeftSwipe();
            }
        }
        else if (yLen > xLen) /* В случае, если красный слайдер (координата Y) больше желтого слайдера (координата Х) вертикальный свайп */
        {
            // Screen y grows upward, so a start above the end is a downward swipe.
            if (startPosition.y > endPosition.y)
            {
                this.DownSwipe();
            }
            else if (endPosition.y > startPosition.y)
            {
                this.UpSwipe();
            }
        }
    }

    /// <summary>
    /// The tap position is not used; listeners only learn that a tap happened.
    /// </summary>
    void Process_Touch(Vector2 position)
    {
        this.Touch();
    }

    void Touch()
    {
        touch.Invoke();
    }

    void LeftSwipe()
    {
        swipeLeft.Invoke();
        OnSwipeEvent.Invoke();
    }

    void RightSwipe()
    {
        swipeRight.Invoke();
        OnSwipeEvent.Invoke();
    }

    void UpSwipe()
    {
        swipeUp.Invoke();
    }

    void DownSwipe()
    {
        swipeDown.Invoke();
    }

    bool User_Input()
    {
        bool userActivity = false;

        // Reseting input
        touch_hit = false;
        touch_down = false;
        touch_up = false;

        // Mobiles touch
        if (Input.touches.Length > 0)
        {
            userActivity = true;
            // Other fingers are ignored, so a second finger cannot interrupt a gesture in
            // progress.
            Touch touch = Input.touches[0];

            position = touch.position;

            if (touch.phase == TouchPhase.Began)
                touch_hit = true;

            if (touch.phase == TouchPhase.Ended)
                touch_up = true;

            if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                touch_down = true;
        }

        return userActivity;
    }

    void OnDrawGizmos()
    {
        // Projects the screen points 5 units in front of Camera.main so the last gesture can be
        // drawn as a line in the scene view.
        Vector3 startPositionScene = Camera.main.ScreenToWorldPoint(new Vector3(startPosition.x, startPosition.y, 5f));
        Vector3 endPositionScene = Camera.main.ScreenToWorldPoint(new Vector3(endPosition.x, endPosition.y, 5f));

        Gizmos.DrawLine(startPositionScene, endPositionScene);
    }
}
