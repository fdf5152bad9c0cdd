/*
 * Spins the object around its Y axis. The angle grows by smooth degrees per second, starting from
 * 60. With randomRotate, the rate is picked once between -smooth and smooth, so each object gets
 * its own speed and direction.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public bool randomRotate;
     public float smooth = 5;
       
    float rotateSpeed = 60;

	private void Start()
	{
		if (randomRotate)
			smooth = UnityEngine.Random.Range(-smooth, smooth);
	}

	private void Update () {
        rotateSpeed += Time.deltaTime * smooth;
         transform.rotation = Quaternion.Euler(0, rotateSpeed, 0);
     }
}
