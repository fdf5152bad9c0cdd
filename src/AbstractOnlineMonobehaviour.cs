using UnityEngine;

/*
* Classe de base des scripts qui parlent à l'API en ligne (menu, partie, pause)
*/
public abstract class AbstractOnlineMonobehaviour : AbstractMonobehaviour
{
    public OnlineManager onlineManager;

    /// <summary>
    /// Finds the OnlineManager (on the kept __App object), keeps it and says whether it exists.
    /// </summary>
    public bool GetOnlineManager()
    {
        onlineManager = FindObjectOfType<OnlineManager>();
        return onlineManager != null;
    }

    /// <summary>
    /// Shows an answer of the API (or an error) to the player.
    /// </summary>
    public abstract void UpdateOnlineResponseText(string text, Color color);
}
