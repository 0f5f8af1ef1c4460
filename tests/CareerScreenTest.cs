// Shared steps of the career selection tests: Play from the intro, the list's entries, clicks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public abstract class CareerScreenTest : GameTest
{
    protected static ChapterButtonUIScript[] Items => Scenes.CareerList.GetComponentsInChildren<ChapterButtonUIScript>();
    protected static string Shown(int career) => Scenes.ShownButton(Items[career].gameObject);
    protected static T Status<T>() => Scenes.Status.GetComponent<T>();
    protected static string Prompt => Scenes.OutOfValues.groupObject.activeSelf ? Scenes.OutOfValues.valueButtonText.text : "";

    /// <summary>Taps Play on the intro and runs the career list's first frames.</summary>
    protected static void Play() { Scenes.Intro.loadCareerSelection(); Host.Frame(); Host.Frame(); }

    protected static void Click(int career, string button)
    {
        Items[career].transform.Cast<Transform>().Single(t => t.name == button).GetComponent<Button>().onClick.Invoke();
        Host.Frame();
    }

    protected static void SetMarks(int career, int marks) { GameConstants.currentInterviewNumber = career; CareerConstants.totalMarks = marks; }
    protected static int Marks(int career) => PlayerPrefs.GetInt(DynamicHelper.getSaveName(career) + "Marks");

}
