/*
 * Picks the scene to leave the preload scene for: a DevPreload holding a real scene name overrides
 * sceneName, otherwise it is destroyed and the default scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainScene : MonoBehaviour
{
    public string sceneName;

    public void Awake()
    {
        DevPreload devpre = FindObjectOfType<DevPreload>();

        if (devpre != null)
        {
            if (devpre.sceneName.Length == 0 || devpre.sceneName == "_preloadscene")
            {
                Debug.Log(this);
                Destroy(devpre.gameObject);
                LoadScene();
                return;

            }
            sceneName = devpre.sceneName;
        }

        LoadScene();
    }

    public void LoadScene()
    {
        // Loads only from _preloadscene, so calls made from any other scene do nothing.
        if (SceneManager.GetActiveScene().name == "_preloadscene")
            SceneManager.LoadScene(sceneName);
    }
}
