// Stand-in for the Unity engine's player loop: the one call a host makes each frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static List<Object> pendingDestroy = new List<Object>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// Pending Starts, Updates, the 2D contact pass, then the destroys of the frame.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				if (behaviour.isActiveAndEnabled)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.Call("Update");
				}
			}
			// Contacts follow all Updates here, while Unity steps 2D physics before Update.
			Contacts();
			DestroyPending();
		}

		/// <summary>
		/// Unloads the scene: every object is destroyed.
		/// </summary>
		public static void Clear()
		{
			pendingDestroy.AddRange(GameObject.all.Where(go => go.transform.parent == null));
			DestroyPending();
			touching.Clear();
		}

		static void DestroyPending()
		{
			Object[] destroying = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (Object obj in destroying.Where(o => o))
			{
				if (obj is GameObject)
				{
					((GameObject)obj).DestroyNow();
				}
				else
				{
					((Component)obj).DestroyNow();
				}
			}
		}

		/// <summary>
		/// Overlap is tested as unrotated boxes from Collider2D.size, and only trigger Enter and
		/// Stay and collision Enter are sent; Unity's 2D physics also sends the Exit messages and
		/// OnCollisionStay2D.
		/// </summary>
		static void Contacts()
		{
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Mathf.Abs(pa.x - pb.x) * 2 >= a.size.x + b.size.x || Mathf.Abs(pa.y - pb.y) * 2 >= a.size.y + b.size.y)
					{
						continue;
					}
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (touching.Contains((a, b)))
					{
						if (trigger)
						{
							a.gameObject.SendMessage("OnTriggerStay2D", b);
							b.gameObject.SendMessage("OnTriggerStay2D", a);
						}
					}
					else if (trigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
						b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
					}
				}
			}
			touching = now;
		}
	}
}
