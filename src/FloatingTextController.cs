/*
 * Spawns text popups on the UI canvas tagged "canvas.pause". Initialize must run first: it finds
 * that canvas and loads four FloatingDamage prefabs from Resources, loading each one only while
 * its field is still empty. Each Create method instantiates one prefab, parents it to the canvas,
 * places it and passes the text and color to FloatingDamage.SetText. Three of them convert a
 * jittered world position of the given transform into screen coordinates, while the popup window
 * goes to a fixed point.
 */
using System;
using UnityEngine;

public class FloatingTextController : MonoBehaviour
{
    private static FloatingDamage popupText;
    private static FloatingDamage popupScore;
    private static FloatingDamage popupMsg;
    private static FloatingDamage popupWindow;
    private static GameObject canvas;
    
    

    public static void Initialize()
    {
        canvas = GameObject.FindWithTag("canvas.pause");
        if (!popupText)
        {
            popupText = Resources.Load<FloatingDamage>("Prefabs/PopDmg");
        }
        if (!popupScore)
        {
            popupScore = Resources.Load<FloatingDamage>("Prefabs/PopScoreMax");
        }
        if (!popupMsg)
        {
            popupMsg = Resources.Load<FloatingDamage>("Prefabs/TakeDamage");
        }
        if (!popupWindow)
        {
            popupWindow = Resources.Load<FloatingDamage>("Prefabs/PopupWindow");
        }
    }

    public static void CreateFloatingText(Color newColor ,string text, Transform location)
    {
        Vector3 position = Camera.main.WorldToScreenPoint(RandomizePosition(location.transform.position));

        FloatingDamage instance = Instantiate(popupText);
		// Passing false keeps the prefab's own local layout instead of preserving a world
		// transform. The screen-space position is assigned on the next line.
		instance.transform.SetParent(canvas.transform, false);
		instance.transform.position = position;
        instance.SetText(text, newColor);
        
    }
    
    public static void CreateFloatingScoreMax(Color newColor ,string text, Transform location)
    {
        Vector3 position = Camera.main.WorldToScreenPoint(RandomizePosition(location.transform.position));

        FloatingDamage instance = Instantiate(popupScore);
		instance.transform.SetParent(canvas.transform, false);
		instance.transform.position = position;
        instance.SetText(text, newColor);

    }
    
    
    public static void CreateFloatingBubble(Color newColor ,string text, Transform location)
    {
        Vector3 position = Camera.main.WorldToScreenPoint(RandomizePosition(location.transform.position));

        FloatingDamage instance = Instantiate(popupMsg);
		instance.transform.SetParent(canvas.transform, false);
		instance.transform.position = position;
        instance.SetText(text, newColor);
    }

    public static void CreateFloatingPopupWindow(Color newColor, string text)
    {
        FloatingDamage instance = Instantiate(popupWindow);
        instance.transform.SetParent(canvas.transform, false);
        // A fixed position, not derived from any world transform.
        instance.transform.position = new Vector3(1, 0, 0);
        instance.SetText(text, newColor);
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so each axis shifts by a whole
    /// number from -5 to 4. For example, (10, 3, 0) may become (6, 7, -5).
    /// </summary>
    public static Vector3 RandomizePosition(Vector3 position)
    {
        position.x += UnityEngine.Random.Range(-5, 5);
        position.y += UnityEngine.Random.Range(-5, 5);
        position.z += UnityEngine.Random.Range(-5, 5);
        return position;
    }
}
