using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class RandomName
{
    public string[] prefixe;
    public string[] nom;
    public string[] suffixe;

    public string serials = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
}

public class DevPreload : MonoBehaviour
{
    public string sceneName;

    /// <summary>
    /// No __App object means the preload scene has not run. The current scene's name is stored and
    /// _preloadscene is loaded instead.
    /// </summary>
    public void Awake()
    {
        if (GameObject.Find("__App") == null)
        {
            sceneName = SceneManager.GetActiveScene().name;
            Debug.Log(sceneName);
            SceneManager.LoadScene("_preloadscene", LoadSceneMode.Single);

            // _preloadscene ne sera chargée qu'à la fin de la frame : l'objet est gardé hors des scènes
            DontDestroyOnLoad(gameObject);
            SceneManager.UnloadScene(SceneManager.GetActiveScene());
        }

        // Destroyed in every case, so this object never lasts past its own Awake.
        Destroy(gameObject);
    }
}
