/*
 * Lays out a row of store items along x, instantiates each item's prefab under this object, and
 * glides cameraPivot to the selected item. Start sets the selection from startWithItem, builds the
 * items and places the pivot on the selected one. SwipeLeft, SwipeRight and GotoStart change
 * indexOfCurrentItem, then move the selection highlight and retarget the pivot. Update eases the
 * pivot toward that target. Reset rebuilds positions around startWithItem and runs on every later
 * enable. instance gives other components access to the first store created.
 */
using UnityEngine;

/// <summary>
/// 
/// CONTROLS SlidingStore
/// 
/// </summary>
public class SlidingStore : MonoBehaviour
{
    /// <summary>
    /// 
    /// Use for control outside
    /// 
    /// </summary>

    // Singleton
    public static SlidingStore instance;
    public Transform cameraPivot;

    // store items
    public SlidingStoreItem currentItem;
    /// <summary>
    /// Must be a valid index into items, because Start reads items at this index directly.
    /// </summary>
    public int startWithItem = 0; // Index

    public SlidingStoreItem[] items;

    public float ItemsDistance;
    public float ItemsSlidingSpeed;

    /// <summary>
    /// Also passed to every item during initialisation; the pivot jumps to its target once it is
    /// closer than this distance.
    /// </summary>
    public float movingSnapDistance;

    private int indexOfCurrentItem;
    private bool isInitialized;

    // SWIPE VARIABLES
    // Swipe vars

    public float minSwipeLength;

    private Vector2 startPoint;
    private Vector2 endPoint;

    public bool isLooped;

    /// <summary>
    /// Only ChangeCameraPivotTarget and Start write this; MoveCamera approaches it frame by frame.
    /// </summary>
    private Vector3 cameraPivotTargetPosition;

    void Awake()
    {
        this.Singleton();
    }

    void Singleton()
    {
        // A later store leaves instance unchanged and is not destroyed.
        if (SlidingStore.instance == null)
        {
            SlidingStore.instance = this;
        }
    }

    private void Start()
    {
        this.indexOfCurrentItem = this.startWithItem;
        this.InitializeStoreItems();
        // The pivot is placed exactly on the start item so that the first frame does not slide in
        // from elsewhere.
        this.cameraPivotTargetPosition = this.items[this.startWithItem].GetPosition();

        this.cameraPivot.position = this.cameraPivotTargetPosition;
    }

    private void Update()
    {
        this.MoveCamera();
    }

    /// <summary>
    /// Unity calls OnEnable before Start on the first enable, so the flag skips Reset until Start
    /// has instantiated the prefabs; re-enabling the store afterwards re-centres it.
    /// </summary>
    private void OnEnable()
    {
        if (this.isInitialized)
        {
            this.Reset();
        }
    }

    /// <summary>
    /// Only stores the index; it takes effect on the next Reset, which runs when the store is
    /// re-enabled, or on Start if that has not run yet.
    /// </summary>
    public void GoToIndex(int index)
    {
        this.startWithItem = index;
    }

    public int GetCurrentIndex()
    {
        return this.indexOfCurrentItem;
    }

    /// <summary>
    /// Recalculate items positions. May be caused by changing startWithItem variable outside
    /// </summary>
    public void Reset()
    {
        // Reset ignores per-item offsets and puts the start item at the store's own x. For
        // example, with startWithItem 2 and ItemsDistance 3, item 0 goes to -6, item 2 to 0 and
        // item 3 to 3.
        this.indexOfCurrentItem = this.startWithItem;

        float currentPositionX = transform.position.x;
        float currentPositionY = transform.position.y;
        float currentPositionZ = transform.position.z;

        for (int i = 0; i < items.Length; i++)
        {
            int indexFromStart = i - this.startWithItem;

            this.items[i].SetPosition(new Vector3(currentPositionX + (this.ItemsDistance * indexFromStart), currentPositionY, currentPositionZ));
            // The target equals the position, so items hold their place.
            this.items[i].SetPositionTarget(this.items[i].GetPosition());
            this.items[i].InitializePrefab();
            this.items[i].IsSelected = false;
            
            if (i == this.indexOfCurrentItem)
            {
                this.currentItem = this.items[i];
                this.items[i].SelectPrefab();
            }
        }

        // Only the target changes, so the camera glides to the start item rather than jumping.
        this.ChangeCameraPivotTarget();
    }

    /// <summary>
    /// 
    /// Initialize store positions and prefabs
    /// 
    /// </summary>
    void InitializeStoreItems()
    {
        float currentPositionX = transform.position.x;
        float currentPositionY = transform.position.y;
        float currentPositionZ = transform.position.z;

        // Holds the previous item's x relative to the store, so each gap is ItemsDistance plus the
        // next item's offset.
        float distanceBetweetItems = 0;

        for (int i = 0; i < this.items.Length; i++)
        {
            float itemOffset = this.items[i].offset;

            // Worked example with origin 0, ItemsDistance 2 and offsets 0, 1, 0: the items land at
            // x 2, 5 and 7. localPrefab is not set yet on the first build, so the prefab is placed
            // by the Instantiate call instead.
            this.items[i].SetPosition(new Vector3(currentPositionX + this.ItemsDistance + distanceBetweetItems + itemOffset, currentPositionY, currentPositionZ)); 
            distanceBetweetItems = this.items[i].GetPosition().x - currentPositionX;

            this.items[i].SetPositionTarget(this.items[i].GetPosition());
            this.items[i].SetMovingSnapDistance(this.movingSnapDistance);

            // Prefab instantiation
            GameObject storeItemPrefabInstance = GameObject.Instantiate(this.items[i].prefab, this.items[i].GetPosition(), Quaternion.identity);
            // Parenting makes the instances move and deactivate with the store.
            storeItemPrefabInstance.transform.parent = this.transform;

            // Must come before SetID, InitializePrefab and SelectPrefab, which all go through the
            // component found on this instance.
            this.items[i].Set_Prefab_For_Item(storeItemPrefabInstance);
            this.items[i].SetID(i);
            this.items[i].InitializePrefab();
            this.items[i].IsSelected = false;

            if (i == this.indexOfCurrentItem)
            {
                this.currentItem = this.items[i];
                this.items[i].IsSelected = true;
                this.items[i].SelectPrefab();
            }
        }

        this.isInitialized = true;
    }
    
    /// <summary>
    /// Стартовый/первый вызов и вызовы смены айтема при свайпе.  
    /// </summary>
    void ChangeCameraPivotTarget()
    {
        this.cameraPivotTargetPosition = this.currentItem.GetPosition();
    }

    /// <summary>
    /// 
    /// Перемещение камеры.
    /// 
    /// </summary>
    void MoveCamera()
    {
        // Exact comparison with the target is what lets the snap below end the motion; without it
        // Lerp would only approach the target.
        if (this.cameraPivot.transform.position != this.cameraPivotTargetPosition)
        {
            // Covers a fixed fraction of the remaining distance each frame: with speed 5 and a
            // 0.02-second frame, 10 percent. A factor above 1 is clamped by Lerp and lands on the
            // target at once.
            this.cameraPivot.transform.position = Vector3.Lerp(this.cameraPivot.transform.position, this.cameraPivotTargetPosition, Time.deltaTime * ItemsSlidingSpeed);

            // Cameras snapping to target
            if (Vector3.Distance(this.cameraPivot.position, this.cameraPivotTargetPosition) < this.movingSnapDistance)
            {
                this.cameraPivot.position = this.cameraPivotTargetPosition;
            }
        }
    }

    void PlaySwipeSound()
    {
    }

    /// <summary>
    /// 
    /// Right swipe is "previous"
    /// 
    /// </summary>
    public void SwipeRight()
    {
        // With 4 items and index 0, looping wraps to 3; without looping the index stays at 0 and
        // SelectNext does nothing.
        this.indexOfCurrentItem--;

        if (this.indexOfCurrentItem < 0)
        {
            if (this.isLooped)
            {
                this.indexOfCurrentItem = this.items.Length - 1;
            }
            else
            {
                this.indexOfCurrentItem = 0;
            }
        }

        this.SelectNext();
        this.ChangeCameraPivotTarget();
    }

    /// <summary>
    /// 
    /// Left swipe is "next"
    /// 
    /// </summary>
    public void SwipeLeft()
    {
        this.indexOfCurrentItem++;

        // With 4 items and index 3, looping wraps to 0; without looping the index stays at 3.
        if (this.indexOfCurrentItem > this.items.Length - 1)
        {
            if (this.isLooped)
            {
                this.indexOfCurrentItem = 0;
            }
            else
            {
                this.indexOfCurrentItem = this.items.Length - 1;
            }
        }

        this.SelectNext();
        this.ChangeCameraPivotTarget();
    }

    /// <summary>
    /// Selects the first item and glides the pivot there, whatever startWithItem is.
    /// </summary>
    public void GotoStart()
    {
        this.indexOfCurrentItem = 0;
        this.SelectNext();
        this.ChangeCameraPivotTarget();
    }

    /// <summary>
    /// 
    /// Selects if only target and current are different
    /// 
    /// </summary>
    void SelectNext()
    {
        // Comparing with the current item avoids deselecting and reselecting the same prefab when
        // a clamped swipe leaves the index unchanged.
        if (items[indexOfCurrentItem] != this.currentItem)
        {
            this.currentItem.DeselectPrefab();
            this.currentItem = items[indexOfCurrentItem];
            this.currentItem.SelectPrefab();
        }
    }

    void OnDrawGizmos()
    {
        foreach (var item in items)
        {
            Gizmos.color = Color.white;

            // Marks the current item red among the white markers at the items' stored positions.
            if (item == items[this.indexOfCurrentItem])
            {
                Gizmos.color = Color.red;
            }

            Vector3 pointSize = new Vector3(1, 1, 1);

            Gizmos.DrawWireCube(item.GetPosition(), pointSize);
        }
    }
}
