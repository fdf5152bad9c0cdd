using UnityEngine;

/// <summary>
/// Holds the laser pieces. laserEnd must carry a LaserShot.
/// </summary>
public class Laser : MonoBehaviour
{

    [Header("Laser pieces")]
    public GameObject laserStart;

    public GameObject laserMiddle;

    public GameObject laserEnd;

    public float maxLaserSize = 1500;

    public Vector2 scaleCorrection = new Vector2 (1f,1f);
    
    public LaserShot laserShot;

    public void Start()
    {
        laserShot = laserEnd.GetComponent<LaserShot>();
        
        if (laserShot == null)
        {
            // Fails at Start instead of with a null reference later on.
            throw new UnassignedReferenceException("GameObject laserEnd must have LaserShot script attached to it");
        }
    }
}
