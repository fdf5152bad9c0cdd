/*
 * Component whose OnEnable and OnDisable handlers have empty bodies.
 */
using UnityEngine;

public class OutlineGlow : MonoBehaviour
{
    public void OnEnable()
    {

    }

    public void OnDisable()
    {

    }
}
