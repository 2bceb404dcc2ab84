/*
 * Drags the player along with a moving platform by adding force in proportion to the platform's
 * velocity on each physics step while the two touch.
 */
using UnityEngine;

public class PlayerPlatformMovement : MonoBehaviour
{
	[SerializeField]
	private float _forceMult = 20;

	private Rigidbody2D rb;
	private Rigidbody2D platformRb;
	private bool isOnPlatform;

	private void Awake()
	{
		rb = GetComponent<Rigidbody2D>();
	}

	private void FixedUpdate()
	{
		if (isOnPlatform)
		{
			// With the default multiplier of 20, a platform moving at 2 units per second adds a
			// force of 40 along its motion.
			rb.AddForce(platformRb.velocity * _forceMult);
		}
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.CompareTag("Platform"))
		{
			platformRb = col.gameObject.GetComponent<Rigidbody2D>();
			isOnPlatform = true;
		}
	}

	private void OnCollisionExit2D(Collision2D col)
	{
		if (col.gameObject.CompareTag("Platform"))
		{
			platformRb = null;
			isOnPlatform = false;
		}
	}
}
