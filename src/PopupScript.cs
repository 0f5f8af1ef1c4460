/*
 * Sets the shared RALVENIXBackButtonHelper.ispopupOn flag true while this object is enabled and
 * false once it is disabled.
 */
using UnityEngine;

public class PopupScript : MonoBehaviour
{

    public PopupScript()
    {
  
    }
    void OnEnable()
    {
        RALVENIXBackButtonHelper.ispopupOn = true;
    }

    void OnDisable()
    {
        RALVENIXBackButtonHelper.ispopupOn = false;
    }
}
