/*
 * Spawns a single background from the prefab when the scene starts and moves it to the camera's
 * current position.
 */
using UnityEngine;

public class EndlessBackgroundsSystem : MonoBehaviour
{
    public Transform cameraTransform;
    public GameObject prefabOfBackground;

    private GameObject previousBG;
    private GameObject currentBG;


    private void Start()
    {
        currentBG = Instantiate(prefabOfBackground);
        currentBG.transform.position = cameraTransform.position;
    }


    private void Update()
    {
        
    }
}
