/*
 * Cycles a Light2D's color back and forth through a gradient. The Light2D is looked up again every
 * frame.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class SwitchColor : MonoBehaviour
{   
    public float speed = 1;
    public Gradient gradient;
    
    void Update()
    {
        GetComponent<Light2D>().color = gradient.Evaluate(Mathf.PingPong(Time.time * speed ,1)); // time between 0 and 1 with a speed
    }
}
