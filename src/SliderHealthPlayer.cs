/*
 * Keeps a UI element over a world target by converting the target's position to screen space every
 * frame and adding a fixed offset.
 */
using UnityEngine;

public class SliderHealthPlayer : MonoBehaviour {

	public Transform targetTransform;
	public Vector3 delta;

	RectTransform m_RectTransform;
	Camera m_Camera;

	private void Awake()
	{
		m_Camera = Camera.main;
		m_RectTransform = GetComponent<RectTransform> ();
	}

	void OnEnable()
	{
		Move ();
	}

	void Update()
	{
		Move ();
	}

	public void Move(){
		if (targetTransform) {
			Vector3 newPos = m_Camera.WorldToScreenPoint (targetTransform.position);
			newPos += delta;
			m_RectTransform.position = newPos;
		}
	}
}
