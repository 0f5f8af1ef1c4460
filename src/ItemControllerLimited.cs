using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Control how items are updated in hirozontal cases
/// </summary>
[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerLimited : UIBehaviour, IInfiniteScrollSetup
{
    /// <summary>
    /// Items with index 0 to max-1 are shown. Any other index is hidden.
    /// </summary>
    [SerializeField, Range(1, 999)]
    private int max = 30;  // Number of all items

    /// <summary>
    /// Called after
    /// - make item list
    /// - update UINavigation
    /// </summary>
    public void OnPostSetupItems ()
    {

        // Like onStartItem, update item at beginning of scroll area with using OnUpdateItem
        var infiniteScroll = GetComponent<InfiniteScroll>();
        infiniteScroll.onUpdateItem.AddListener(OnUpdateItem);
        // Elastic lets the list overshoot and spring back at either end.
        GetComponentInParent<ScrollRect>().movementType = ScrollRect.MovementType.Elastic;

        // Set width/height by item count
        var rt = GetComponent<RectTransform>();
        var size = rt.sizeDelta;
        // The content width covers all items. For example, an itemScale of 100 and max 30 give
        // 3000.
        size.x = infiniteScroll.itemScale * max;
        rt.sizeDelta = size;

    }

    /// <summary>
    /// Called in OnStartItem and SetNewCell
    /// </summary>
    public void OnUpdateItem (int itemCount, GameObject obj)
    {
        // Recycled cells can be asked for indices outside the list, and those cells are hidden
        // instead of filled.
        if (itemCount < 0 || itemCount >= max)
        {
            // hidden
            obj.SetActive(false);
        }
        else
        {
            // visible
            obj.SetActive(true);
            var btn = obj.GetComponentInChildren<ChapterButtonUIScript>();
            if (btn != null)
            {
                btn.UpdateButtonUI(itemCount);
            }
        }
    }
}
