/*
 * Gives a slow ball that enters this trigger a fixed downward velocity, and leaves faster balls
 * alone.
 */
using UnityEngine;

[System.Serializable]
public class eachHolesForce : MonoBehaviour
{
    public void OnTriggerEnter(Collider collision)
    {
        if (collision.collider.tag == "ballTag" || collision.collider.name == "gola")
        {
            // Speeds of 80 or more pass; otherwise zeroing first makes the result exactly (0, -12,
            // 0).
            if (!(collision.rigidbody.velocity.magnitude >= 80))
            {
                collision.rigidbody.velocity = Vector3.zero;
                Vector3 newVelocity = collision.rigidbody.velocity;
                newVelocity.y -= 12;
                collision.rigidbody.velocity = newVelocity;
            }
        }
    }
}
