using UnityEngine;

public class Motor : MonoBehaviour
{
    public Vector3 speed = new Vector3(1,1);

	// Update is called once per frame
	void Update ()
	{
        // Speed is in units per second, scaled by frame time so it does not depend on frame rate.
        transform.Translate(speed * Time.deltaTime);
	}
}
