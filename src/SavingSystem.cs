/*
 * Stores the game options as a binary-serialized PlayerOptionsData in a fixed file under the
 * persistent data path, and reads it back. Saving overwrites the file, then destroys the __App
 * object and loads _preloadscene, so the game restarts with the new options. Loading returns null
 * when the file is missing or cannot be deserialized.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SavingSystem
{

    public static string  path = Application.persistentDataPath + "/options.piou"; 

    public static void SaveOptions(OptionManager options)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // FileMode.Create truncates any earlier save at this path.
        FileStream stream = new FileStream(path, FileMode.Create);
        PlayerOptionsData data = new PlayerOptionsData(options);

        formatter.Serialize(stream, data);
        stream.Close();
        ReloadGameAfterSaving();
    }

    public static PlayerOptionsData LoadOptions()
    {
        if(File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            FileStream stream = new FileStream(path, FileMode.Open);
            Debug.Log(path);
            try
            {
                // The as cast yields null if the file holds some other type, and the caller gets
                // that null back.
                PlayerOptionsData data = formatter.Deserialize(stream) as PlayerOptionsData;
                stream.Close();
                return data;
            }
            catch(System.Exception e)
            {
                Debug.Log(e);
                stream.Close();
                return null;

            }
            
            
            
        }else
        {
            Debug.Log("options sava not foud !");
             
            return null;
        }
        
    }

    public static void ReloadGameAfterSaving()
    {
        Object.Destroy(GameObject.Find("__App"));
        SceneManager.LoadScene("_preloadscene");
    }
}
