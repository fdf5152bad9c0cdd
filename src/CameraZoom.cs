using UnityEngine;

/*
* Zoom de la caméra sur une cible (la mort du joueur), en temps non mis à l'échelle car le jeu est
* figé (timeScale 0) pendant le zoom. Targets[0] : centre normal de la vue, Targets[1] : cible.
*/
public class CameraZoom : MonoBehaviour
{
    public Vector3[] Targets = new Vector3[2];
    public bool ZoomActive;
    [Header("Vitesse du zoom et champ de vision zoomé")]
    public float zoomSpeed = 3f;
    public float zoomedFieldOfView = 30f;

    private Camera cam;
    private float normalFieldOfView;
    // Vrai tant que la caméra n'est pas revenue à la vue normale
    private bool zoomed;

    void Start()
    {
        cam = GetComponent<Camera>();
        Targets[0] = transform.position;
        normalFieldOfView = cam.fieldOfView;
    }

    void Update()
    {
        // Hors zoom, la caméra est laissée aux autres effets (secousses, ZoomEffect)
        if (!ZoomActive && !zoomed)
            return;

        Vector3 target = ZoomActive ? Targets[1] : Targets[0];
        float fov = ZoomActive ? zoomedFieldOfView : normalFieldOfView;
        float t = Mathf.Clamp(zoomSpeed * Time.unscaledDeltaTime, 0f, 1f);

        Vector3 position = transform.position;
        position.x += (target.x - position.x) * t;
        position.y += (target.y - position.y) * t;
        cam.fieldOfView += (fov - cam.fieldOfView) * t;
        zoomed = true;

        // Revenue à la vue normale : on se cale dessus et on s'arrête
        if (!ZoomActive && Mathf.Abs(target.x - position.x) < 0.01f && Mathf.Abs(target.y - position.y) < 0.01f
            && Mathf.Abs(fov - cam.fieldOfView) < 0.01f)
        {
            position.x = target.x;
            position.y = target.y;
            cam.fieldOfView = fov;
            zoomed = false;
        }
        transform.position = position;
    }
}
