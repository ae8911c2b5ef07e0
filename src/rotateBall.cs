/*
 * Slows a ball's rigidbody each physics step, spins its inner mesh with the velocity, moves its
 * shadow, aims its highlight and plays hit sounds on collisions. Start caches child transforms by
 * paths built from the object's own name, so FixedUpdate and OnCollisionEnter depend on Start
 * having run. Sounds, the highlight target and the stopping speed come from static members of
 * ballScript and mainMenu.
 */
using UnityEngine;

[System.Serializable]
public class rotateBall : MonoBehaviour
{
	private Transform innerMeshTransform;
	private Transform shadowObjTransform;
	private Transform specObjTransform;
	private Rigidbody thisRigidbody;
	private Transform thisTransform;

	public virtual void Start()
	{
		// The child paths must exist under this object's name; GameObject.Find returns null
		// otherwise and reading .transform then throws.
		innerMeshTransform = GameObject.Find(this.gameObject.name + "/ball" + this.gameObject.name).transform;
		shadowObjTransform = GameObject.Find(this.gameObject.name + "/shadow-ball-" + this.gameObject.name).transform;
		specObjTransform = GameObject.Find(this.gameObject.name + "/spec").transform;
		thisRigidbody = this.rigidbody;
		thisTransform = this.transform;
	}
	
	public virtual void FixedUpdate()
	{
		// Kinematic balls are left alone, so nothing below runs for them.
		if (thisRigidbody.isKinematic)
		{
			return;
		}
		// Above 4 the speed drops 0.7% per step; at or below 4 it drops harder, e.g. 3 becomes
		// 2.916, and snaps to zero under BALL_STANDING_VEL.
		if (!(thisRigidbody.velocity.magnitude <= 4))
		{
			thisRigidbody.velocity = thisRigidbody.velocity * 0.993f;
		}
		else if (!(thisRigidbody.velocity.magnitude <= 0))
		{
			thisRigidbody.velocity = thisRigidbody.velocity * 0.972f;
			if (!(thisRigidbody.velocity.magnitude >= ballScript.BALL_STANDING_VEL))
			{
				thisRigidbody.velocity = Vector3.zero;
			}
		}
		if (!(thisRigidbody.velocity.magnitude <= 0.2f))
		{
			// Spins by velocity.z*1.6 degrees about world x and -velocity.x*1.6 about world z per
			// step.
			innerMeshTransform.Rotate(thisRigidbody.velocity.z * 1.6f, 0, -thisRigidbody.velocity.x * 1.6f, Space.World);
		}
		if (!(thisRigidbody.velocity.magnitude <= 0))
		{
			Vector3 shadowPos = shadowObjTransform.localPosition;
			// Shadow offset follows world position scaled by 1/45 on x and 1/90 on z.
			shadowPos.x = thisTransform.position.x / 45;
			shadowPos.z = thisTransform.position.z / 90;
			shadowObjTransform.localPosition = shadowPos;
		}
		specObjTransform.up = ballScript.specLookAtPos - thisTransform.position;
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (!(thisRigidbody.velocity.magnitude <= 0.05f))
		{
			if (collision.collider.tag == "ballTag")
			{
				// Only hits under 84 degrees from the contact normal sound, and only from the
				// faster ball, so equal speeds play nothing.
				if (!(Vector3.Angle(thisRigidbody.velocity, collision.contacts[0].normal) >= 84f))
				{
					if (!(collision.contacts[0].thisCollider.rigidbody.velocity.magnitude <= collision.contacts[0].otherCollider.rigidbody.velocity.magnitude))
					{
						// Volume is speed/35 clamped to 0.04–1, e.g. speed 7 gives 0.2.
						ballScript.playSoundFX(ballScript.ballHitSound[Random.Range(0, 2)], Mathf.Clamp(thisRigidbody.velocity.magnitude / 35f, 0.04f, 1f));
					}
				}
			}
		}
		if (collision.collider.tag == "colSideTag")
		{
			if (mainMenu.soundEnabled)
			{
				// One shared rail source is used, so a new rail hit is silent while it plays.
				if (!ballScript.railHitAudioComponent.isPlaying)
				{
					if (!(Vector3.Angle(thisRigidbody.velocity, collision.contacts[0].normal) >= 80f))
					{
						ballScript.railHitAudioTransform.position = thisTransform.position;
						ballScript.railHitAudioComponent.volume = Mathf.Clamp(thisRigidbody.velocity.magnitude / 45f, 0.06f, 1f);
						ballScript.railHitAudioComponent.PlayOneShot(ballScript.railHitSound);
					}
				}
			}
		}
	}
	
}
