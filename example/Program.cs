// The start: does the engine's part of launching the game. It builds the Preloader scene, runs
// frames into the intro, taps Play and prints the career list. Optional argument: device language.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0) Application.systemLanguage = Enum.Parse<SystemLanguage>(args[0], true);
        Scenes.Register();
        Scenes.BuildPreloader();
        for (int i = 0; i < 10 && SceneManager.GetActiveScene().name != "IntroScene"; i++) Host.Frame();
        Host.Frame();
        Scenes.Intro.loadCareerSelection();
        Host.Frame();
        Host.Frame();
        Host.Frame();

        Console.WriteLine();
        Console.WriteLine("Careers (" + GameConstants.currentLanguage + "):");
        foreach (var item in Scenes.CareerList.GetComponentsInChildren<ChapterButtonUIScript>())
        {
            int career = item.GetComponent<ChapterButtonScript>().careerOption;
            string score = item.improveButtonFinalText.text;
            Console.WriteLine("  " + career + ". " + item.companyNameText.text + ": " + Scenes.ShownButton(item.gameObject)
                + ", score " + (score == "" ? "-" : score + " %"));
        }
    }
}
