using UnityEngine;

/*
* Class permettant de gérer les multiples explosions du joueur lors de sa mort
*/
public class ExplosionContainer : MonoBehaviour
{
    public int damage = 10;
    public Explosion[] explosions;
    void Start()
    {
        // Every child explosion gets this damage value, and all their countdowns start in the same
        // frame.
        explosions = GetComponentsInChildren<Explosion>();

        foreach (Explosion explosion in explosions)
        {
            explosion.damage = damage;
            explosion.InitTimer();
        }
    }
}
