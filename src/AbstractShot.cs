using UnityEngine;

/*
* Classe mère des tirs : dégâts, vitesse, et ce que chaque tir fait au contact
*/
public abstract class AbstractShot : MonoBehaviour
{
    public int damage;
    public float speed;
    public bool isCritical;
    // Un tir ennemi blesse le joueur ; un tir ami ("FriendShot") blesse les ennemis
    public bool isEnemy;
    // Clé de traduction de l'effet du tir (ex. "shot.bouncy")
    public string description;
    public bool canHit = true;
    public Rigidbody2D rb;
    public SpriteRenderer sprite;

    public virtual void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sprite = GetComponent<SpriteRenderer>();
    }

    public abstract void OnCollisionEnter2D(Collision2D other);

    public abstract void OnTriggerEnter2D(Collider2D collision);

    public abstract void DestroyShot();

    public abstract void LegendaryEffect();
}
