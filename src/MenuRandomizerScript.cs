/*
 * Each time the object is enabled, this puts two sibling UI elements in a random order and marks
 * the layout for rebuild so the new order shows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MenuRandomizerScript : MonoBehaviour {

    public Transform option1, option2;

    private int randNum;

    private void OnEnable()
    {
        randNum = UnityEngine.Random.Range(0, 11);

        // Range(0, 11) yields 0 to 10: values 6 to 10 put option1 first, and 0 to 5 put option2
        // first.
        if (randNum > 5)
        {
            option1.SetSiblingIndex(0);
            option2.SetSiblingIndex(1);
        }
        else
        {
            option2.SetSiblingIndex(0);
            option1.SetSiblingIndex(1);
        }

        LayoutRebuilder.MarkLayoutForRebuild(GetComponent<RectTransform>());
    }
}
