/*
 * UI input helpers: a raycast test for whether the mouse position hits any UI element, a check on
 * the currently selected object's parent name, and a way to change a localized text key and make
 * it reapply. All rely on EventSystem.current or the given object's components.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MiscHelper : MonoBehaviour
{
    /// <summary>
    /// Works by ray-casting at the pointer position, so the result depends only on where the
    /// pointer is, not on which element is selected.
    /// </summary>
    public static bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        // RaycastAll queries every active raycaster. Any hit at all, on any element, counts as
        // over UI.
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    /// <summary>
    /// This does not look at pointer position. It returns true only when something is selected and
    /// its direct parent is named one of the four names below.
    /// </summary>
    public static bool isPointerOverPauseItems()
    {
        if (EventSystem.current.currentSelectedGameObject != null)
        {
            if (EventSystem.current.currentSelectedGameObject.gameObject.transform.parent.name == "Canvas" ||
                EventSystem.current.currentSelectedGameObject.gameObject.transform.parent.name == "ButtonGroup" ||
                EventSystem.current.currentSelectedGameObject.gameObject.transform.parent.name == "TopPanel" ||
                EventSystem.current.currentSelectedGameObject.gameObject.transform.parent.name == "PauseObject")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public static void LocalizeTextWithKey(GameObject go, string key)
    {
        // Throws if go has no TextLocalize component.
        go.GetComponent<TextLocalize>().key = key;
        // Turning the object off and back on runs its components' OnDisable and OnEnable handlers
        // again, so they see the new key.
        go.SetActive(false);
        go.SetActive(true);
    }
}
