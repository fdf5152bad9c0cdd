using UnityEngine;

/*
* Le viseur (prefab "Prefabs/Aim") suit la souris, à la profondeur du joueur
*/
public class AimFollowMouse : MonoBehaviour
{
    private Transform player;

    void Update()
    {
        Camera cam = Camera.main;
        if (player == null)
            player = FindObjectOfType<PlayerController>().transform;
        float z = player.position.z;
        Vector2 mouse = InputManager.instance.mousePosition;
        Vector3 position = cam.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, z - cam.transform.position.z));
        position.z = z;
        transform.position = position;
    }
}
