/*
 * Scrolls the renderer's main texture sideways over time at scrollSpeed.
 */
using UnityEngine;

public class OffsetScrolling : MonoBehaviour
{
    public float scrollSpeed;
    private Renderer renderer;
	private Vector2 savedOffset;

    private void Start ()
    {
        renderer  =  GetComponent < Renderer > ();
    }
 
    // Update is called once per frame
    void Update()
    {
        // Mathf.Repeat wraps the offset into [0,1), so scrollSpeed 0.5 at 3 seconds gives 1.5,
        // which wraps to 0.5.
        float offset = Mathf.Repeat(Time.time * scrollSpeed, 1);
        Vector2 offSetVector = new Vector2(offset, 0);
        renderer.sharedMaterial.SetTextureOffset("_MainTex", offSetVector);
    }

    // FIN DU SCRIPT
}
