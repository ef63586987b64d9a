// Stand-in for the Unity engine's UI, pointer events and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }
		public void RemoveAllListeners() { calls = null; }
		public void Invoke() { calls?.Invoke(); }
	}

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call) { calls += call; }
		public void RemoveAllListeners() { calls = null; }
		public void Invoke(T0 arg0) { calls?.Invoke(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();

		public bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
	}

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers = new List<Entry>();

		/// <summary>
		/// Unlike Unity's Entry, this one has no eventID choosing its event type.
		/// </summary>
		public class Entry
		{
			public UnityEvent<BaseEventData> callback = new UnityEvent<BaseEventData>();
		}
	}
}
