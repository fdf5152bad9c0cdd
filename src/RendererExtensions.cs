using UnityEngine;

/*
* Class Helper permettant de détecter si l'objet est visible par la camera
*/
public static class RendererExtensions
{
    /// <summary>
    /// True when the renderer's bounding box touches the camera frustum, even if something in front
    /// hides it.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
}
