/*
 * Menu that adds a retry button to gamepad navigation. A click reloads the current scene, through
 * LevelManager when one exists and otherwise directly by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MenuScript : MenuGamepadNavigation
{
    public Button retryButton;

    

	public override void Start () 
	{
        base.Start();

    }
	
    public void OnEnable()
    {
        // The listener is paired with its removal in OnDisable, so enabling the menu again does
        // not register RetryScene twice.
        retryButton.onClick.AddListener(RetryScene);
    }

    public void OnDisable()
    {
        retryButton.onClick.RemoveListener(RetryScene);
    }

    public void RetryScene()
    {
        LevelManager levelManager = FindObjectOfType<LevelManager>();

        if(levelManager != null)
		{
            // The active scene's build index is handed over so that LevelManager loads this same
            // scene again.
            levelManager.sceneIndex = SceneManager.GetActiveScene().buildIndex;
            levelManager.LoadLevel();
        }
        else
        {
            //On recharge la scène
		    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

    }

}
