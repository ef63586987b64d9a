/*
 * Spins this UI element by speed degrees per second per axis, holding Time.timeScale at 1 while
 * enabled and restoring the saved scale on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIRotateSprite : MonoBehaviour
{
    public Vector3 speed;
    private RectTransform rectTransform;

    private float lastTimeScale;

	private void OnEnable()
	{
		lastTimeScale = Time.timeScale;
		Time.timeScale = 1;
	}

	private void OnDisable()
	{
		Time.timeScale = lastTimeScale;
	}

	void Awake ()
	{
		rectTransform = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0)
		{
			// A pause set while enabled is overwritten, so disabling restores 1, not 0.
			lastTimeScale = 1;
			Time.timeScale = 1;

		}
		rectTransform.Rotate(speed * Time.deltaTime);
	}
}
