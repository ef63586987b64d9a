/*
 * Implements a pickup that registers itself in the shared Game.resources list, reusing the first
 * null slot before appending. When a Player collides with it, the player is credited with a
 * non-tank point, and the pickup is destroyed with an explosion effect.
 */
using UnityEngine;

public class ResourceBase : MonoBehaviour {
	const string strBullet = "Bullet";
	const string strPlayer = "Player";
	const string strPlayerBot = "Bot";

	public ObleRex.Shooter.Managers.PoolGameObjects poolExplosion;
	public ObleRex.Shooter.Managers.PoolGameObjects poolTrack;
	public int experiencePoints;

	Vector3 TranslateZPosition(Vector3 prefabPosition, Vector3 newPosition){
		return new Vector3 (newPosition.x, newPosition.y, prefabPosition.z);
	}

	void Explosion(){
		GameObject go = poolExplosion.GetObject (null);
		go.transform.position = TranslateZPosition (go.transform.position, transform.position);
		go.SetActive (true);
		// The track is instantiated from the pool's prefab rather than taken from the pool, so the
		// pool does not track it.
		GameObject go2 = Instantiate (poolTrack.goPrefab);
		go2.transform.position = TranslateZPosition (go2.transform.position, transform.position);
		go2.SetActive (true);
	}

	void Start () {
		bool isPlaced = false;
		// Filling a slot left null by a destroyed resource keeps the list from growing.
		for (int i = 0; i < Game.resources.Count; i++) {
			if (Game.resources [i] == null) {
				Game.resources [i] = gameObject;
				isPlaced = true;
				break;
			}
		}
		if(!isPlaced)
			Game.resources.Add (gameObject);
	}
	
	public void OnCollisionEnter2D(Collision2D collision2D){
		Player player = collision2D.collider.GetComponent<Player> ();
		if (player) {
			player.GotExperiencePoints (false);
			Destroy (gameObject);
			Explosion ();
		}
	}
 
}
