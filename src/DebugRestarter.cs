/*
 * Reloads the active scene by name whenever the chosen key, R by default, is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugRestarter : MonoBehaviour {
	public KeyCode key = KeyCode.R;
	
	void Update () {
		if (Input.GetKeyDown(key)){
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}
}
