using UnityEngine;

public class DDOL : MonoBehaviour
{
    public void Awake()
    {
        // Keeps only this object. A different __App found here is destroyed before this one
        // persists.
        GameObject initGameobject = GameObject.Find("__App");

        if(initGameobject != gameObject)
        {
            Destroy(initGameobject);
        }

        DontDestroyOnLoad(gameObject);

        Debug.Log("DDOL is on " + gameObject.name);
    }
}
