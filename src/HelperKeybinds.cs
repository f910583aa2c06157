/*
 * Holds named key bindings; each Keybind's Check fires its UnityEvent on the frame its key goes
 * down.
 */
using UnityEngine;
using UnityEngine.Events;

public class HelperKeybinds : MonoBehaviour {
    public Keybind[] keybinds;

    void Update () {
    }
}

[System.Serializable]
public class Keybind{
    public string name;
    public KeyCode key;
    public UnityEvent action;

    public void Check(){
        if (Input.GetKeyDown(key)){
            if (action != null){
                action.Invoke();
            }
        }
    }
}
