using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// delta is the offset from where the stick was pressed, in radii, at most 1.
/// </summary>
public class Joystick : MonoBehaviour
{
	public bool isMovingJoystick;
	public Vector2 delta;
	public float radius = 50.0f;
	private Vector2 pressPosition;

	public void OnPointerDown(PointerEventData eventData)
	{
		pressPosition = eventData.position;
		delta = Vector2.zero;
		isMovingJoystick = true;
	}

	public void OnDrag(PointerEventData eventData)
	{
		delta = Vector2.ClampMagnitude((eventData.position - pressPosition) / radius, 1.0f);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		delta = Vector2.zero;
		isMovingJoystick = false;
	}
}
