/*
 * Keeps one persistent pool of body parts. Parts passed to AddPardToProcessing wait in tempParts
 * until another copy of this object wakes. That copy removes itself and calls OnRestart on the
 * kept instance, which moves the waiting parts into a 12-slot ring of decoration, replaces the
 * oldest, and sets shadows by quality level.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Rendering;

public class Corpses : MonoBehaviour
{
  public static Corpses instance;
  public GameObject[] bodyParts;
  public List<Rigidbody> tempParts;
  private int index = 0;

  private void Awake()
  {
    Singleton();
  }

  private void Singleton()
  {
    if (instance == null)
    {
      instance = this;
      DontDestroyOnLoad(gameObject);
      InitializeList();
    }
    else
    {
      DestroyImmediate(gameObject);
      instance.OnRestart();
    }
  }

  private void InitializeList()
  {
    bodyParts = new GameObject[12];
    tempParts = new List<Rigidbody>();
  }

  public void CleanAndDestroy()
  {
    Debug.Log("Clean and destroy");
    foreach (var part in bodyParts)
    {
      if (part != null)
      {
        Destroy(part);
      }
    }
    foreach (var part in tempParts)
    {
      if (part != null)
      {
        Destroy(part.gameObject);
      }
    }
    Destroy(gameObject);
  }

  public void OnRestart()
  {
    Debug.Log("restart");
    foreach (var tempPart in tempParts)
    {
      AddPartToDecoration(tempPart.gameObject);
    }
    OptimizeMeshes();
    tempParts.Clear();
  }

  private void OptimizeMeshes()
  {
    ShadowCastingMode mode = ShadowCastingMode.On;
    // Quality levels below 4 turn shadows off.
    if (QualitySettings.GetQualityLevel() < 4) {
      mode = ShadowCastingMode.Off;
    }

    foreach (var part in bodyParts)
    {
      if (part != null)
      {
        var renderer = part.GetComponent<MeshRenderer>();
        renderer.shadowCastingMode = mode;
      }
    }
  }

  public void AddPardToProcessing(Rigidbody _rigidbodyToAdd)
  {
    // The part is kept alive across scene loads so that OnRestart can still move it into
    // decoration.
    DontDestroyOnLoad (_rigidbodyToAdd.gameObject);
    tempParts.Add(_rigidbodyToAdd);
  }

  public void AddPartToDecoration(GameObject _partToAdd)
  {
    if (index >= bodyParts.Length)
    {
      index = 0;
    }
    // The ring wraps: the 13th part goes to slot 0 and destroys the part stored there.
    if (bodyParts[index] != null)
    {
      GameObject.Destroy(bodyParts[index].gameObject);
    }
    bodyParts[index] = _partToAdd;
    index++;
  }
}
