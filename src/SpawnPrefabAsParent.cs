/*
 * In Awake, places a prefab copy as a child at the local origin with unit scale.
 */
using UnityEngine;

public class SpawnPrefabAsParent : MonoBehaviour
{
	public GameObject prefab;

	void Awake()
	{
		GameObject obj = Instantiate(prefab, transform);

		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = new Vector3(1, 1, 1);
	}
}
