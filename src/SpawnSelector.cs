/*
 * Marks a child as a shot spawn point. GetTransform returns the object's own transform and can be
 * overridden.
 */
using UnityEngine;

public class SpawnSelector : MonoBehaviour
{
    public virtual Transform GetTransform()
    {
        return transform;
    }
}
