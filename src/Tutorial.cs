/*
 * Shows tutorial panels one at a time, with the game paused by setting timeScale to zero on
 * enable. The game state and time scale in effect on enable are remembered first. Advancing past
 * the last panel does one of two things. If the tutorial was opened from another state, it
 * restores that time scale and state and hides itself. If it was opened during the Tutorial state,
 * it hands off to GameManager.ExitTutorial.
 */
using System.Collections.Generic;
using LANRIDOR;
using UnityEngine;

public class Tutorial : MonoBehaviour {
    public GameObject[] panels;

    public List<string> typesWhiteList;

    private GameManager.GameState stateOnEnabling;
    private float timeScaleOnEnabling;

    private int currentPanel;

    private void OnEnable()
    {
        stateOnEnabling = GameManager.Instance.state;
        timeScaleOnEnabling = Time.timeScale;
        Time.timeScale = 0f;

        currentPanel = 0;
        UpdatePanels();
    }

    private void UpdatePanels()
    {
        foreach (GameObject panel in panels)
        {
            panel.SetActive(false);
        }

        panels[currentPanel].SetActive(true);
    }


    public void NextPanel()
    {
        currentPanel++;
        if(currentPanel >= panels.Length)
        {
            currentPanel = 0;
            // In the ExitTutorial branch, the time scale and active state are not touched here.
            if(stateOnEnabling != GameManager.GameState.Tutorial)
            {
                Time.timeScale = timeScaleOnEnabling; 
                gameObject.SetActive(false);
                GameManager.Instance.SetGameState(stateOnEnabling);
            }
            else
            {
                GameManager.Instance.ExitTutorial();
            }
        }
        UpdatePanels();
    }
}
