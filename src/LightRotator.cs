/*
 * Spins the object about its Z axis, and the angle grows each frame by deltaTime times smooth.
 */
using UnityEngine;

public class LightRotator : MonoBehaviour
{
    public bool randomRotate;

    float rotateSpeed = 60f;

    public float smooth = 5f;

    private void Start()
    {
        if (randomRotate)
        {
            // Float Range includes both ends, so each light gets its own speed and direction.
            smooth = UnityEngine.Random.Range(-smooth, smooth);
        }

        
    }

    private void Update()
    {
        rotateSpeed += Time.deltaTime * smooth;
        transform.rotation = Quaternion.Euler(0, 0, rotateSpeed);
    }

}
