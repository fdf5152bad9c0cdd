/*
 * Lets JsonUtility, which reads and writes only objects at the top level, handle arrays by
 * wrapping them in an object with a single Items field.
 */
using UnityEngine;

/*
* Class permettant de gérer les fichiers json
*/
public static class JsonHelper
{
    public static T[] FromJson<T>(string json)
    {
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
        return wrapper.Items;
    }

    public static string ToJson<T>(T[] array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return JsonUtility.ToJson(wrapper);
    }

    public static string ToJson<T>(T[] array, bool prettyPrint)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return JsonUtility.ToJson(wrapper, prettyPrint);
    }

    [System.Serializable]
    private class Wrapper<T>
    {
        public T[] Items;
    }

    public static string fixJson(string value)
    {
        // Turns a bare array such as [1,2] into {"Items":[1,2]}, the shape FromJson expects.
        value = "{\"Items\":" + value + "}";
        return value;
    }
}
