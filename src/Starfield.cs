/*
 * Fills the attached ParticleSystem once, at Start, with maxStars motionless stars of one colour.
 * They are placed in a rectangle or on a sphere and sized between starSize.x and starSize.y.
 */
using UnityEngine;

/*
* Class permettant de créer des étoiles en fonction d'une enveloppe donné
*/
public class Starfield : MonoBehaviour
{
    public int maxStars = 100;
    public Vector2 starSize;
    public Vector2 universeSize;
    public Color color;
    private ParticleSystem.Particle[] points;
    public int universeRadius;
    public bool isSquare;
    public bool isSphere;
    public bool isDonuts;
    public ParticleSystem newParticleSystem;

    private void Create()
    {
        points = new ParticleSystem.Particle[maxStars];

        for (int i = 0; i < maxStars; i++)
        {

            if (isSquare)
            {
                // Positions span plus or minus universeSize on each axis, so the rectangle is
                // twice universeSize wide and tall.
                points[i].position = new Vector2(Random.Range(-universeSize.x, universeSize.x), Random.Range(-universeSize.y, universeSize.y));
            }
            if (isSphere)
            {
                // This runs after the rectangle, so with both flags set the sphere position wins.
                // With neither flag set, the stars stay at the origin.
                points[i].position = Random.onUnitSphere * universeRadius;
            }

            points[i].startSize = Random.Range(starSize.x, starSize.y);
            points[i].velocity = Vector2.zero;
            points[i].startColor = color;
        }

        newParticleSystem = gameObject.GetComponent<ParticleSystem>();
        newParticleSystem.SetParticles(points, points.Length);
        newParticleSystem.Play();
    }

    void Start()
    {
        Create();
    }

    void Update()
    {

    }
}
