using UnityEngine;

[System.Serializable]
public class eachHolesForce : MonoBehaviour
{
    public void OnTriggerEnter(Collider collision)
    {
        if (collision.collider.tag == "ballTag" || collision.collider.name == "gola")
        {
            if (!(collision.rigidbody.velocity.magnitude >= 80))
            {
                collision.rigidbody.velocity = Vector3.zero;
                float newVelocityY = collision.rigidbody.velocity.y - 12;
                Vector3 newCarVelocity = collision.rigidbody.velocity;
                newCarVelocity.y = newVelocityY;
                collision.rigidbody.velocity = newCarVelocity;
            }
        }
    }
}
