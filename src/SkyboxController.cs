using UnityEngine;

/// <summary>
/// Puts one of the skyboxes on this object's renderer when the scene starts.
/// </summary>
public class SkyboxController : MonoBehaviour
{
    public Material[] skyboxes;
    public MeshRenderer meshRenderer;

    // Start is called before the first frame update
    public void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();

        // Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can come
        // up. The array must not be empty.
        meshRenderer.material = skyboxes[Random.Range(0, skyboxes.Length)];
    }
}
