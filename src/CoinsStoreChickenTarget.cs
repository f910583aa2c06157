using UnityEngine;

public class CoinsStoreChickenTarget : MonoBehaviour
{
    public SlidingStore store;
    public Transform[] targets;

    public void ChangeTarget()
    {
        int index = store.GetCurrentIndex();
        // A negative index or one past the store's items leaves this in place. targets needs at
        // least as many entries as store.items.
        if (index > -1)
        {
            if (index < store.items.Length)
            {
                transform.position = targets[index].position;
            }
        }
    }

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
