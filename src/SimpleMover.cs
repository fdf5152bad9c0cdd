/*
 * Gives the Rigidbody2D a constant velocity once at start, multiplying direction and speed axis by
 * axis.
 */
using UnityEngine;

public class SimpleMover : MonoBehaviour
{
    public Vector2 direction;
    public Vector2 speed;

    public void Start()
    {
        Move();
    }

    public void Move()
    {
        GetComponent<Rigidbody2D>().velocity = direction * speed;
    }
}
