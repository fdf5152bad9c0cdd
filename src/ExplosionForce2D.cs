/*
 * Extension methods that push a Rigidbody2D away from a point, with a force that falls off
 * linearly from full at the centre to zero at explosionRadius.
 */
using UnityEngine;

public static class ExplosionForce2D
{

	public static void AddExplosionForce (this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius)
	{
		var dir = (body.transform.position - explosionPosition);
		// For a body 2 units away with radius 5, wearoff is 1 - 2/5 = 0.6, so it receives 60% of
		// explosionForce.
		float wearoff = 1 - (dir.magnitude / explosionRadius);
		body.AddForce(dir.normalized * explosionForce * wearoff);
	}

	public static void AddExplosionForce (this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius, float upliftModifier)
	{
		var dir = (body.transform.position - explosionPosition);
		float wearoff = 1 - (dir.magnitude / explosionRadius);
		Vector3 baseForce = dir.normalized * explosionForce * wearoff;
		body.AddForce(baseForce);
		
		float upliftWearoff = 1 - upliftModifier / explosionRadius;
		// This second push is straight up, and its size does not depend on the body's distance
		// from the explosion.
		Vector3 upliftForce = Vector2.up * explosionForce * upliftWearoff;
		body.AddForce(upliftForce);
	}

	
}
