/*
 * Each frame polls touch input and turns it into presses, cancellations and activations on the
 * Button3D objects in the buttons list. It tests a touch against each button by projecting the
 * button's rectangle to screen space through cameraForProjection. A touch that begins inside a
 * button either fires that button's event at once or presses it and remembers it in tempButton.
 * Sliding off the remembered button releases and forgets it. Lifting inside it releases the button
 * and fires its event. Buttons take part only if they are in the list, whether assigned in the
 * inspector or added through RegisterButton.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class Button3DManager : MonoBehaviour
{
    /// <summary>
    /// Filled in by CameraSetup during Awake when left unassigned in the inspector.
    /// </summary>
    public Camera cameraForProjection;
    public List<Button3D> buttons;

    private Button3D tempButton;

    // Buttons calculations
    Vector2 buttonLeftTopCorner;
    Vector2 buttonRightBottomCorner;
    Vector3 buttonPosition;

    // User input
    bool touch_hit;
    bool touch_down;
    bool touch_up;
    Vector2 position;

    void Awake()
    {
        CameraSetup();
    }

    // Update is called once per frame
    void Update()
    {
        Buttons();
    }

    #region Scripting functions

    public void CameraSetup()
    {
        // The fallback order is the inspector value, then Camera.main, then the first Camera
        // found; if no camera exists the field stays null.
        if (cameraForProjection == null)
        {
            cameraForProjection = Camera.main;

            if (cameraForProjection == null)
                cameraForProjection = FindObjectOfType<Camera>();
        }
    }

    public void RegisterButton(Button3D button)
    {
		Debug.LogError("@@@@@@  unity Button3DManager33==");		
        buttons.Add(button);
    }

    /// <summary>
    /// The flags are cleared on every call, so they describe only the current frame. With several
    /// fingers down they are combined across touches, and position keeps the last touch's position:
    /// one finger beginning while another moves sets both touch_hit and touch_down.
    /// </summary>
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

            foreach (Touch touch in Input.touches)
            {
                position = touch.position;

                if (touch.phase == TouchPhase.Began)
                    touch_hit = true;

                if (touch.phase == TouchPhase.Ended)
                    touch_up = true;

                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                    touch_down = true;
            }
        }

        return userActivity;
    }

    void Buttons()
    {
        if (this.User_Input() == true)
        {
            // Processing pressing
            if (touch_hit)
            {
                foreach (Button3D button in buttons)
                {
                    if (button.gameObject.activeInHierarchy && button.isActive == true && Is_Button_Intersected(position, button) == true)
                    {
                        // Buttons flagged eventOnTouch fire as soon as the touch begins and are
                        // never stored in tempButton, so they get no release step.
                        if (button.eventOnTouch)
                        {
                            button.StartEvent();
                        }
                        else
                        {
                            button.Press();
                            Debug.LogError("@@@@@@  unity Button3DManager==" + button.gameObject.name);
                            // If overlapping buttons are all hit, each one is pressed, but only
                            // the last one in list order stays in tempButton and can later be
                            // released or fired.
                            tempButton = button;
                        }
                    }
                }
            }

            // Processing leaving (reset button)
            if (touch_down && tempButton != null)
            {
                // Releasing when the finger slides off and clearing tempButton means that lifting
                // the finger later, even back over the button, fires nothing.
                if (this.Is_Button_Intersected(position, tempButton) == false)
                {
                    tempButton.Release();
                    tempButton = null;
                }
            }

            // Processing releasing
            if (touch_up)
            {
                foreach (Button3D button in buttons)
                {
                    // The touch must have begun on this same button, so a touch that starts
                    // elsewhere and ends here fires nothing.
                    if (button.isActive == true && this.Is_Button_Intersected(position, button) == true && button == tempButton)
                    {
                        button.Release();
                        tempButton = null;

                        button.StartEvent();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the button's rectangle from the transform position plus the button's position offset,
    /// with bounds as half-extents, at the transform's z. For example, a centre of (0,0) with
    /// bounds (1,0.5) gives the world corners (-1,0.5) and (1,-0.5). Both corners are projected to
    /// screen pixels, and assigning them to Vector2 drops the depth.
    /// </summary>
    bool Is_Button_Intersected(Vector2 pointer, Button3D button)
    {
        buttonLeftTopCorner = cameraForProjection.WorldToScreenPoint(
                                new Vector3(
                                button.transform.position.x + button.position.x - button.bounds.x,
                                button.transform.position.y + button.position.y + button.bounds.y,
                                button.transform.position.z
                                ));
        buttonRightBottomCorner = cameraForProjection.WorldToScreenPoint(
                                new Vector3(
                                button.transform.position.x + button.position.x + button.bounds.x,
                                button.transform.position.y + button.position.y - button.bounds.y,
                                button.transform.position.z
                                ));

        // The test expects the projected left-top corner to have the smaller x and the larger y,
        // since screen y grows upward; points exactly on an edge count as outside.
        if (buttonLeftTopCorner.x < pointer.x && pointer.x < buttonRightBottomCorner.x)
        {
            if (buttonLeftTopCorner.y > pointer.y && pointer.y > buttonRightBottomCorner.y)
            {
                return true;
            }
        }

        return false;
    }
    #endregion
}
