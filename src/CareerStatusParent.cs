/*
 * Routes a CAREER_SELECTED message, which carries a status code and a career number, to the
 * sibling script that handles that status. RequireComponent puts all five status scripts on the
 * same GameObject, and Start caches them. CheckCareerStatus then calls the statusClicked override
 * that matches the code. The listener is added on enable and removed on disable.
 */
using UnityEngine;
[RequireComponent(typeof(ApplyNewScript))]
[RequireComponent(typeof(InProgressScript))]
[RequireComponent(typeof(ReApplyScript))]
[RequireComponent(typeof(ResultReadyScript))]
[RequireComponent(typeof(HiredScript))]

public class CareerStatusParent : MonoBehaviour
{

    /// <summary>
    /// Each instance keeps its own copy, so every statusClicked override stores the number it is
    /// given.
    /// </summary>
    protected int careerOption;
    ApplyNewScript applyNewScript;
    InProgressScript inProgressScript;
    ReApplyScript reApplyScript;
    ResultReadyScript resultReadyScript;
    HiredScript hiredScript;
    void OnEnable()
    {
        Messenger.AddListener<int,int>(MessengerConstants.CAREER_SELECTED, CheckCareerStatus);
		Messenger.MarkAsPermanent (MessengerConstants.CAREER_SELECTED);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<int, int>(MessengerConstants.CAREER_SELECTED, CheckCareerStatus);
    }
    /// <summary>
    /// The component fields stay null until Start runs, so CheckCareerStatus needs Start to have
    /// run first.
    /// </summary>
    void Start()
    {
        applyNewScript = GetComponent<ApplyNewScript>();
        inProgressScript = GetComponent<InProgressScript>();
        reApplyScript = GetComponent<ReApplyScript>();
        resultReadyScript = GetComponent<ResultReadyScript>();
        hiredScript = GetComponent<HiredScript>();
    }
    public void CheckCareerStatus(int optionselected,int careerno)
    {
      careerOption = careerno;
        // Codes 0 to 4 map to apply-new, in-progress, re-apply, result-ready and hired. Any other
        // code does nothing.
        if (optionselected == 0)
        {
             Debug.Log("SELECTED CAREER OPTION IS" +careerOption + " " +optionselected); 
            applyNewScript.statusClicked(careerOption);
        }
        else if (optionselected == 1)
        {
            inProgressScript.statusClicked(careerOption);
        }
        else if (optionselected == 2)
        {

            reApplyScript.statusClicked(careerOption);
        }
        else if (optionselected == 3)
        {

            resultReadyScript.statusClicked(careerOption);
        }
        else if (optionselected == 4)
        {
            hiredScript.statusClicked(careerOption);
        }
    }

    /// <summary>
    /// The base version does nothing. Each status script overrides it.
    /// </summary>
    public virtual void statusClicked(int careerno = 0)
    {

    }
}
