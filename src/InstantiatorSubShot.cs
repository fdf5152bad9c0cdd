using UnityEngine;

/*
* Libère des sous-tirs répartis sur 360° autour du tir (effet légendaire des oeufs explosifs).
* Le sous-tir ne doit pas porter lui-même d'InstantiatorSubShot.
*/
public class InstantiatorSubShot : MonoBehaviour
{
    public GameObject subShot;
    public int numberOfSubShots = 6;
    public float velocity;
    public int damage;

    public void SpreadChildrends()
    {
        float step = 360f / numberOfSubShots;
        for (int i = 0; i < numberOfSubShots; i++)
        {
            // Chaque sous-tir part vers son transform.right, comme les tirs des armes
            GameObject shot = Instantiate(subShot, transform.position, Quaternion.Euler(0, 0, transform.eulerAngles.z + i * step));
            shot.GetComponent<AbstractShot>().damage = damage;
            shot.GetComponent<AbstractShot>().speed = velocity;
        }
    }
}
