using UnityEngine;

public class Field : MonoBehaviour
{
	public static Field instance;
	public Vector2 size = new Vector2(20, 20);

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// A random point in the field's rectangle, centred on its transform.
	/// </summary>
	public Vector3 GetRundomPoint()
	{
		Vector3 center = transform.position;
		return new Vector3(center.x + Random.Range(-size.x, size.x) / 2, center.y + Random.Range(-size.y, size.y) / 2, center.z);
	}
}
