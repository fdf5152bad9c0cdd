using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

/*
* Class permettant de gérer l'effet de Glow des étoiles en fonction du rayon de l'effet
*/
public class GlowEffect : MonoBehaviour
{
    public Light2D light2D;
    public float newRadius;
    public float radius;
    public Vector2 limitRadius;
    public float speed;
    public bool grossis;
    public bool rapetisse;

    // Start is called before the first frame update
    public void Start()
    {
        light2D = GetComponent<Light2D>();
        newLimitRadius();
    }

    // Update is called once per frame
    public void Update()
    {
        light2D.pointLightOuterRadius = radius;

        RandomRadius();
    }

    /// <summary>
    /// Pulses the radius between limitRadius.x and limitRadius.y: it grows until it passes the
    /// upper limit, then shrinks until it drops below the lower limit, and then picks new limits.
    /// </summary>
    public void RandomRadius()
    {
        if (grossis)
        {
            rapetisse = false;
            radius += Time.deltaTime * speed;
            if (radius > limitRadius.y)
            {
                grossis = false;
                rapetisse = true;
            }
        }

        if (rapetisse)
        {
            grossis = false;
            radius -= Time.deltaTime * speed;
            if (radius < limitRadius.x)
            {
                grossis = true;
                rapetisse = false;
                newLimitRadius();
            }
        }
    }

    public void newLimitRadius()
    {
        // The lower limit (0.5 to 3) and the upper limit (5 to 10) never overlap, so every cycle
        // reverses. The speed moves up to 2 either way from its current value each cycle, never
        // below 1, so the radius always keeps moving the way it should.
        limitRadius.x = Random.Range(0.5f, 3f);
        limitRadius.y = Random.Range(5f, 10f);
        speed = Mathf.Max(1f, Random.Range(speed - 2f, speed + 2f));
    }
}
