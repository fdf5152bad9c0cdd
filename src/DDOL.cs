using UnityEngine;

public class DDOL : MonoBehaviour
{
    public void Awake()
    {
        // Keeps only this object. Every other DDOL object (an older __App) is destroyed before this
        // one persists.
        foreach (DDOL other in FindObjectsOfType<DDOL>())
        {
            if(other != this)
            {
                Destroy(other.gameObject);
            }
        }

        DontDestroyOnLoad(gameObject);

        Debug.Log("DDOL is on " + gameObject.name);
    }
}
