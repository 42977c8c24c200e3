// Stand-in for Unity's built-in components and physics: camera rays, sphere colliders,
// rigidbodies that move by their velocity. No rendering, gravity or collisions.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Renderer : Component
{
    public bool enabled = true;
}

public class Canvas : Component { }

public class Camera : Component
{
    // A perspective camera looking along +z, with a 60° field of view on an 800x600 screen
    public Ray ScreenPointToRay(Vector2 position)
    {
        float scale = (float)Math.Tan(Math.PI / 6) / 300f;
        Vector3 direction = new Vector3((position.x - 400f) * scale, (position.y - 300f) * scale, 1f);
        // The ray has no origin and ignores the camera's position, unlike Unity, where it starts
        // at the camera.
        return new Ray { direction = direction.normalized };
    }
}

public class Collider : Component { }

public class SphereCollider : Collider
{
    public float radius = 0.5f;
}

public class Rigidbody : Component
{
    public float mass = 1f;
    public Vector3 velocity;

    // A force applied over one physics step of 0.02 s
    public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
}

public struct Ray
{
    public Vector3 direction;
}

public struct RaycastHit
{
    public Collider collider;
}

public static class Physics
{
    // The nearest sphere collider of an active scene object that the ray meets within maxDistance
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit();
        Vector3 along = direction.normalized;
        foreach (GameObject gameObject in SceneManager.objects)
        {
            SphereCollider sphere = gameObject.GetComponent<SphereCollider>();
            if (sphere == null || !gameObject.activeSelf)
                continue;
            Vector3 toCentre = sphere.transform.position - origin;
            float closest = Dot(toCentre, along);
            float inside = sphere.radius * sphere.radius - (Dot(toCentre, toCentre) - closest * closest);
            float distance = closest - (float)Math.Sqrt(inside);
            if (inside >= 0f && distance >= 0f && distance <= maxDistance)
            {
                maxDistance = distance;
                hitInfo.collider = sphere;
            }
        }
        return hitInfo.collider != null;
    }

    static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
}
