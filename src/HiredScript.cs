/*
 * Replays a hired career to improve its score: it resets total marks, selects the HR interviewer,
 * records "improve" as the last applied state and loads DressSelectionScreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class HiredScript : CareerStatusParent
{
    public override void statusClicked(int option)
    {
        careerOption = option;
        ImproveScore();
    }

    void ImproveScore()
    {
        GameConstants.currentInterviewNumber = careerOption;
        CareerConstants.totalMarks = 0;
        CareerConstants.currentSelectedInterviewer = "HR";
        GameConstants.last_applied_state = "improve";
        SceneManager.LoadScene("DressSelectionScreen");
    }
}
