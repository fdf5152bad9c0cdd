using UnityEngine;

public class Water : MonoBehaviour
{
    public float viscosity = 2f;
    int playerSpeed = 45;

    void OnTriggerEnter2D(Collider2D other)
    {
        // Velocity is divided once per entry. A viscosity of 2 halves it.
        if (other.tag == "Enemy" || other.tag == "FriendShot")
        {
            // diminue la vitesse de l'ennemi
            
            other.GetComponentInChildren<Rigidbody2D>().velocity /= viscosity;
        }

        if (other.tag == "Player")
        {
            //grab notre joueur
            PlayerStatistic player = other.GetComponent<PlayerStatistic>();
            
            // Stores the player's speed on entry so that exit restores it.
            if (playerSpeed != player.speed)
            {
                playerSpeed = player.speed;
            }

            // Integer halving, so 45 becomes 22.
            player.speed =  Mathf.FloorToInt(playerSpeed / 2);
            // le player sera affecté lors de l'exit
        }

        // Damage is halved, with integer division, on every entry: 5 becomes 2.
        if (other.tag == "FriendShot")
        {
            AbstractShot g_shot = other.GetComponent<AbstractShot>();
            // diminue les dégat 
            g_shot.damage = Mathf.FloorToInt(g_shot.damage / 2);
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<PlayerStatistic>().speed = playerSpeed;
            //remet la vitesse par défault
        }
    }

}
