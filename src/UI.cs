/*
 * Holds gameplay interface references and switches between panels, keeping only one shown at a
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : GameElements {

    public GamePlayUI gameplay;

	public Text levelCompleteCash;
    public Text levelFailedCash;
    public Text timesUpCash;

    public Text ObjectiveText;
    public Text hint;
    public GameObject[] panels;
    public GameObject RateUsDialogue;

    public GameObject ObjectiveScreen;
    public GameObject[] steeringControls;
    public GameObject[] steers;

    public Sprite[] pressedSprites;

    public Sprite ForwardPressed;
    public Sprite ReversePressed;

    public Button ForwardButton;
    public Button ReverseButton;

    public void activatingPanels(int val)
    {
        // With four panels and val 2, only panels[2] is active; a val outside the array, such as
        // -1, hides every panel.
        for (int i = 0; i < panels.Length; i++)
        {

            if (i == val)
            {
                panels[i].SetActive(true);
            }
            else
            {
                panels[i].SetActive(false);
            }
        }
    }

}
