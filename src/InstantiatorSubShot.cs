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
        if (subShot == null || numberOfSubShots <= 0)
            return;

        float step = 360f / numberOfSubShots;
        for (int i = 0; i < numberOfSubShots; i++)
        {
            // Chaque sous-tir part vers son transform.right, comme les tirs des armes
            GameObject shot = Instantiate(subShot, transform.position, Quaternion.Euler(0, 0, transform.eulerAngles.z + i * step));
            AbstractShot abstractShot = shot.GetComponent<AbstractShot>();
            if (abstractShot != null)
            {
                abstractShot.damage = damage;
                abstractShot.speed = velocity;
            }
        }
    }
}
