/*
 * A basic projectile that sets its velocity along its right axis, takes its tag from thisTag and
 * tints its sprite by speed band. When it is tagged Enemy and touches a FriendShot, it leaves an
 * explosion and is removed.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class ShotScript : MonoBehaviour
{
    public int damage = 1;
    public float speed;
    float size = 1f;
    
    private Rigidbody2D rb;
    
    [Header("Couleur de 0 à 7")]
    
    public Color color1;
    [Header("Couleur de 8 à 15")]
    public Color color2;
    [Header("Couleur de 15 à 22")]
    public Color color3;
    [Header("Couleur de 22 à 30")]
    public Color color4;
    [Header("Couleur de 22 à 30")]
    public Color color5;

    public string thisTag;

    public GameObject explosion;
    public AudioClip soundExplosion;
    public ParticleSystem playerExplosion;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = transform.right * speed;

        // The tag is set in Start, so the trigger checks below compare against thisTag rather than
        // the prefab's tag.
        this.tag = thisTag;

        // Bands use the absolute speed on each axis: 0–15 is color1, 15–30 color2, 30–45 color3,
        // 45–60 color4, 60–75 color5, above 75 white. Upper bounds are inclusive.
        Vector2 speedCopy = new Vector2( Mathf.Abs(rb.velocity.x), Mathf.Abs(rb.velocity.y));

        // The checks run in order and later matches overwrite earlier ones, so x speed 10 with y
        // speed 50 ends as color4. With zero speed no band matches and the sprite keeps its color.
        if (speedCopy.x > 0 && speedCopy.x <= 15 || speedCopy.y > 0 && speedCopy.y <= 15)
        {
            this.GetComponent<SpriteRenderer>().color = color1;
        }
        
        if (speedCopy.x > 15 && speedCopy.x <= 30 || speedCopy.y > 15 && speedCopy.y <= 30)
        {
            this.GetComponent<SpriteRenderer>().color = color2;
        }
        
        if (speedCopy.x > 30 && speedCopy.x <= 45 || speedCopy.y > 30 && speedCopy.y <= 45)
        {
            this.GetComponent<SpriteRenderer>().color = color3;
        }
        
        if (speedCopy.x > 45 && speedCopy.x <= 60 || speedCopy.y > 45 && speedCopy.y <= 60)
        {
            this.GetComponent<SpriteRenderer>().color = color4;
        }
        
        if (speedCopy.x > 60 && speedCopy.x <= 75 || speedCopy.y > 60 && speedCopy.y <= 75)
        {
            this.GetComponent<SpriteRenderer>().color = color5;
        }
        
        if (speedCopy.x > 75 || speedCopy.y > 75)
        {
            this.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
        

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && this.tag == "FriendShot"){
            return;
        }
        if (collision.tag == "FriendShot" && this.tag == "Enemy"){
            DestroyShot();
        }
    }

    public void DestroyShot()
    {
        
        Instantiate(explosion, this.transform.position, this.transform.rotation);
        Destroy(this.gameObject);
        
    }


    
}
