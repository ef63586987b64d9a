/*
 * Moves this object toward random field points at speed units per second, turning its local up
 * axis to face each target.
 */
using UnityEngine;

public class Tactic_FindTarget : MonoBehaviour
{
	public float speed = 1f;
	private Vector3 wayPosition;
	public float lastTime;

	void Start()
	{
		// wayPosition starts as the zero vector, so the first target is the x-y origin at this
		// object's depth.
		wayPosition.z = transform.position.z;
		Vector3 difference = wayPosition - transform.position;
		float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(rotationZ - 90, Vector3.forward);
	}

	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, wayPosition, Time.deltaTime * speed);
		lastTime += Time.deltaTime;
		// A new point is picked only after a second has accumulated and the object is within one
		// unit of its target.
		if (lastTime >= 1.0f && Vector3.Distance(transform.position, wayPosition) <= 1f)
		{
			wayPosition = Field.instance.GetRundomPoint();
			wayPosition.z = transform.position.z;
			Vector3 difference = wayPosition - transform.position;
			float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
			// Subtracting 90 aims the up axis: a target due right gives atan2 0 and rotation -90.
			transform.rotation = Quaternion.AngleAxis(rotationZ - 90, Vector3.forward);
		}

	}
}
