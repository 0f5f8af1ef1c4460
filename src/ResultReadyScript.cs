/*
 * Opens a career whose result is ready. If the HR result has already been seen, it starts a new
 * apply run in DressSelectionScreen. Otherwise it loads EndScene to show the result.
 */
using UnityEngine.SceneManagement;
public class ResultReadyScript : CareerStatusParent
{

    public override void statusClicked(int option)
    {
        careerOption = option;
        ResultReadyHandler();
    }

    void ResultReadyHandler()
    {
        if (CareerConstants.GetHRResultSeenStatus(careerOption))
        {
            GameConstants.currentInterviewNumber = careerOption;
            GameConstants.last_applied_state = "apply";
            SceneManager.LoadScene("DressSelectionScreen");
        }
        else
        {
            GameConstants.currentInterviewNumber = careerOption;
            SceneManager.LoadScene("EndScene");
        }
    }

}
