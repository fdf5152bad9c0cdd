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
        if (cam == null || InputManager.instance == null)
            return;

        if (player == null)
        {
            PlayerController controller = FindObjectOfType<PlayerController>();
            if (controller != null)
                player = controller.transform;
        }
        float z = player != null ? player.position.z : transform.position.z;
        Vector2 mouse = InputManager.instance.mousePosition;
        Vector3 position = cam.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, z - cam.transform.position.z));
        position.z = z;
        transform.position = position;
    }
}
