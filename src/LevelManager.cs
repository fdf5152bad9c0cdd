/*
 * Drives a loading screen. LoadLevel resets the slider and the animator's isLoaded flag, then a
 * coroutine loads the scene at sceneIndex in the background and maps its progress onto the 0 to
 * 100 slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/*
* Class permettant de gérer le menu de loading
*/
public class LevelManager : MonoBehaviour
{
    public Slider loadingBar;
    public Animator animator;
    public int sceneIndex;
    private AsyncOperation operation;

    void Start()
    {
        loadingBar = GetComponentInChildren<Slider>();
        loadingBar.minValue = 0f;
        loadingBar.maxValue = 100f;
        animator = GetComponent<Animator>();
    }

    public void LoadLevel()
    {
        loadingBar.value = 0f;
        if (animator.GetBool("isLoaded") == true)
        {
            animator.SetBool("isLoaded", false);
        }
        StartCoroutine(LoadAsynchronously(sceneIndex));
    }

    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        animator.enabled = true;
        // The animator runs for one second of scaled time before the load begins.
        yield return new WaitForSeconds(1f);
        operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            // Background loading reports at most 0.9 before activation, so dividing by 0.9 turns
            // that into a full bar, and 0.45 shows as 50.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            UpdateLoadingBar(progress * 100f);
            yield return null;
        }
        animator.SetBool("isLoaded", true);
    }

    public void UpdateLoadingBar(float progress)
    {
        loadingBar.value = progress;
    }
}
