// Stand-in for the InfiniteScroll UI plug-in: clones an item template a fixed number of times
// under itself and reports each clone through onUpdateItem (no recycling while scrolling).
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public interface IInfiniteScrollSetup
{
    void OnPostSetupItems();
    void OnUpdateItem(int itemCount, GameObject obj);
}

public class InfiniteScroll : UIBehaviour
{
    public class ItemEvent : UnityEvent<int, GameObject> { }

    public RectTransform itemBase;
    public int instantiateItemCount = 9;
    public float itemScale = 100;
    public ItemEvent onUpdateItem = new ItemEvent();

    void Start()
    {
        var items = new GameObject[instantiateItemCount];
        itemBase.gameObject.SetActive(false);
        for (int i = 0; i < instantiateItemCount; i++)
        {
            items[i] = Instantiate(itemBase.gameObject, transform);
            items[i].SetActive(true);
        }
        foreach (var c in GetComponents<MonoBehaviour>())
            if (c is IInfiniteScrollSetup setup) setup.OnPostSetupItems();
        for (int i = 0; i < instantiateItemCount; i++)
            onUpdateItem.Invoke(i, items[i]);
    }
}
