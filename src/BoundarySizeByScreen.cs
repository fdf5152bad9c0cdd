using UnityEngine;

/*
* Zone de jeu : un trigger de la taille de la vue de la caméra (plus une marge), qui détruit ce qui
* en sort (tirs, météores...), sauf le joueur et ce qu'il porte.
*/
[RequireComponent(typeof(BoxCollider2D))]
public class BoundarySizeByScreen : MonoBehaviour
{
    [Header("Marge autour de l'écran, en unités")]
    public float margin = 5f;

    void Start()
    {
        BoxCollider2D box = GetComponent<BoxCollider2D>();
        box.isTrigger = true;
        Camera cam = Camera.main;

        float depth = transform.position.z - cam.transform.position.z;
        Vector3 min = cam.ViewportToWorldPoint(new Vector3(0f, 0f, depth));
        Vector3 max = cam.ViewportToWorldPoint(new Vector3(1f, 1f, depth));
        box.size = new Vector2(max.x - min.x + 2f * margin, max.y - min.y + 2f * margin);
        // Centré sur la vue, quelle que soit la position de l'objet
        box.offset = new Vector2((min.x + max.x) / 2f - transform.position.x, (min.y + max.y) / 2f - transform.position.y);
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player" || other.transform.root.tag == "Player")
            return;
        Destroy(other.gameObject);
    }
}
