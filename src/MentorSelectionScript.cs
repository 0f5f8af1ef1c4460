/*
 * Whenever the panel is enabled, chooses the mentor sprite from the selected avatar; continuing
 * closes the panel and logs an analytics event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MentorSelectionScript : MonoBehaviour
{
    public Sprite[] mentorImages;
    public Image mentorImage;


    void OnEnable()
    {
        Debug.Log("MENTOR IMAGE" +GameConstants.selectedAvatar+" "+ GameConstants.selectedAvatar.Contains("G"));
        // The test is case-sensitive on lowercase "g": a match shows mentorImages[1], and anything
        // else shows mentorImages[0].
        if (GameConstants.selectedAvatar.Contains("g"))
        {
            mentorImage.sprite = mentorImages[1];
        }
        else
        {
            mentorImage.sprite = mentorImages[0];
        }
    }

    public void continueSelected()
    {
        gameObject.SetActive(false);
        // The single-argument overload logs at once and does not touch the batched events.
        AnalyticsHelper.LogFireBaseEvent("welcome_screen");

    }

}
