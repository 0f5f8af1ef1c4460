/*
 * Scores each "MenuChoice" message. Text containing "right", in any case, adds
 * MARKS_FOR_RIGHT_ANSWER to totalMarks and sets the game manager's last-answer flag, "wrong"
 * clears that flag, and every message advances currentQuestionNumber.
 */
using UnityEngine;

public class ResultsScript : MonoBehaviour {

	int marks = 0;
	void OnEnable()
	{
		Messenger.AddListener<string>("MenuChoice",GetInterviewChoices);
		Messenger.MarkAsPermanent("MenuChoice");
	}
	void OnDisable()
	{
		Messenger.RemoveListener<string>("MenuChoice",GetInterviewChoices);
	}


	void GetInterviewChoices(string choices)
	{
		if(choices.ToLower().Contains("right"))
		{
            CareerConstants.totalMarks+= CareerConstants.MARKS_FOR_RIGHT_ANSWER;
            GameManagerScript.gameManagerScript.isLastSelectedAnswerRight = true;
        }
		else if(choices.ToLower().Contains("wrong"))
		{
            GameManagerScript.gameManagerScript.isLastSelectedAnswerRight = false;
        }
        CareerConstants.currentQuestionNumber++;
    }


    public static void UpdateMarks()
    {

	}
}
