/*
 * Reacts when a Player touches this collider or trigger by calling its HitBording, and keeps
 * hitting a Player that stays inside the trigger every 2 seconds. Entering by contact or trigger
 * resets the shared timer `lastTime`, so the first repeat hit comes a full 2 seconds after entry.
 */
using UnityEngine;

public class Bording : MonoBehaviour
{
	private float lastTime;

	private void OnCollisionEnter2D(Collision2D collision) // 3d game object will not work with 2d colliders
	{
		Player p = collision.collider.GetComponent<Player>();
		if (p)
		{
			p.HitBording();
		}

		lastTime = Time.time;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		Player p = other.GetComponent<Player>();
		if (p)
		{
			p.HitBording();
		}

		lastTime = Time.time;
	}

	private void Start()
	{
		lastTime = Time.time;
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if ((Time.time - lastTime) >= 2.0f)
		{
            lastTime = Time.time;

            Player p = other.GetComponent<Player>();
            // Clearing godMode makes the next check true, so a god-mode Player loses that mode and
            // is hit in the same pass.
            if (p && p.godMode)
			{
                p.godMode = false;
                lastTime = Time.time;
            }

            if(p && !p.godMode)
				p.HitBording();
		}
	}
}
