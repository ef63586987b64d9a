using UnityEngine;

/// <summary>
/// One body segment: follows its target at a fixed gap and goes when the target is gone.
/// </summary>
public class Chine : MonoBehaviour
{
	public Transform target;
	public Player ownerPlayer;
	public float radiuse = 0.5f;
	public float gap = 0.8f;

	public Vector2 position
	{
		get { return transform.position; }
	}

	void Awake()
	{
		Game.chines.Add(this);
	}

	void OnDestroy()
	{
		Game.chines.Remove(this);
	}

	void Update()
	{
		if (!target)
		{
			Destroy(gameObject);
			return;
		}
		Vector3 pos = transform.position;
		Vector3 targetPos = target.position;
		targetPos.z = pos.z;
		if (Vector3.Distance(pos, targetPos) > gap)
		{
			transform.position = targetPos + (pos - targetPos).normalized * gap;
		}
		transform.rotation = target.rotation;
	}
}
