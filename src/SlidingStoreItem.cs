using UnityEngine;


/// <summary>
/// Serializable settings for one store slot. After Set_Prefab_For_Item it also holds the spawned
/// instance and its INTERFACE_SlidingStoreItem component.
/// </summary>
[System.Serializable]
public class SlidingStoreItem
{
    /// <summary>
    /// Данные класса: 
    /// 
    /// Префаб: 
    /// - вид предмета
    /// - состояние предмета; 
    /// 
    /// Настройки поведения префаба: 
    /// - цена
    /// - куплен/нет его
    /// - активен / нет
    /// 
    /// 
    /// У каждого айтема будет свой скрипт контроллер: наследник от  INTERFACE_SlidingStoreItem. В зависимости от типа айтема будет меняться префаб и таким образом будет меняться точность так, чтобы не было непонятных вызовов.  С друой стороны, у нас есть интерфейс, предоставляющий доступ к базовым функциям (покажем, выведем на экран, активируем, деактивируем и тд).
    /// </summary>


    public string name;
    /// <summary>
    /// Для инстанциации
    /// </summary>
    public GameObject prefab;
    /// <summary>
    /// Для инстанциации, чтобы было на экране ровно.
    /// </summary>
    public float offset;

    /// <summary>
    /// Внутренние переменные
    /// </summary>
    Vector3 position;
    Vector3 positionTarget;
    float movingSnapDistance;

    GameObject localPrefab;
    INTERFACE_SlidingStoreItem prefabItemComponent;
    /// <summary>
    /// Проверенно и не проверенно
    /// </summary>
    public bool IsSelected { get; set; } // By pattern (не лучший вариант, но рабочий)

    /// <summary>
    /// 
    /// Initialize prefab use here / share scroller to prefab - called from other comp
    /// 
    /// </summary>
    public void InitializePrefab()
    {
        // This method and SetID, SelectPrefab and DeselectPrefab need Set_Prefab_For_Item first,
        // on an instance carrying INTERFACE_SlidingStoreItem.
        this.prefabItemComponent.Initialize();
    }

    public void SetID(int id)
    {
        this.prefabItemComponent.SetID(id);
    }

    public void SelectPrefab()
    {
        this.prefabItemComponent.Select();
    }

    public void DeselectPrefab()
    {
        this.prefabItemComponent.Deselect();
    }

    public void HidePrefab()
    {
        if (localPrefab != null)
        {
            localPrefab.SetActive(false);
        }
    }

    /// <summary>
    /// No null check here, unlike HidePrefab, so the instance must already exist.
    /// </summary>
    public void ShowPrefab()
    {
        localPrefab.SetActive(true);
    }

    public void Set_Prefab_For_Item(GameObject prefab)
    {
        this.localPrefab = prefab;
        // Looks up the component on the root object only.
        this.prefabItemComponent = prefab.GetComponent<INTERFACE_SlidingStoreItem>();
    }

    public void SetPosition(Vector3 position)
    {
        // Also moves the spawned instance when there is one. Before spawning it only records the
        // value.
        this.position = position;

        if (this.localPrefab != null)
        {
            this.localPrefab.transform.position = position;
        }
    }

    public void SetPositionTarget(Vector3 positionTarget)
    {
        this.positionTarget = positionTarget;
    }

    public void SetMovingSnapDistance(float distance)
    {
        this.movingSnapDistance = distance;
    }

    public Vector3 GetPosition()
    {
        return this.position;
    }
}
