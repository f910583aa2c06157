/*
 * Hides the chicken object at scene start when the shared initializer state is First or NextAsNew,
 * and shows it again 0.4 seconds after ShowChicken is called.
 */
using System.Collections;
using System.Collections.Generic;
using PlatformEngine;
using UnityEngine;

public class ArcadeLearningChicken : MonoBehaviour
{
    public GameObject chickenObject;

    private void Start()
    {
        switch (MonoInitializator.instance.statement)
        {
            case MonoEnumState.First: HideChicken();
                break;
            case MonoEnumState.NextAsNew: HideChicken();
                break;
        }
    }



    public  void HideChicken()
    {
        chickenObject.SetActive(false);
    }

    public void ShowChicken()
    {
        StartCoroutine(CoroutineShowChicken());
    }

    private IEnumerator CoroutineShowChicken()
    {
        // The reveal runs in a coroutine, so ShowChicken returns at once and each call starts its
        // own timer.
        yield return new WaitForSeconds(0.4f);
        chickenObject.SetActive(true);
        yield return null;
    }


}
