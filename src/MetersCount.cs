/*
 * Measures this player's movement in the x-y plane and reports whole meters to ManagerAchivment,
 * sampling position every 0.1 s and summing batches every 3 s and on disable.
 */
using UnityEngine;
using System.Collections.Generic;

public class MetersCount : MonoBehaviour
{
	private float distance = 0.0f;
	private float lastTime;
	private float lastTime_Calculate;
	private List<Vector3> listPosition = new List<Vector3>();
	private Vector3 lastPosition;
	private Player player;

	void Awake()
	{
		player = GetComponent<Player>();
	}

	private void Start()
	{
		if (player.isExclusive)
		{
			// Disabling triggers OnDisable, whose Calculate call takes the exclusive branch and
			// reports nothing.
			this.enabled = false;
		}
	}

	void OnDisable()
	{
		Calculate();
	}

	void Update()
	{
		lastTime += Time.deltaTime;
		if (lastTime >= 0.1f)
		{
			lastTime = 0;
			listPosition.Add(transform.position);
		}
		lastTime_Calculate += Time.deltaTime;
		if (lastTime_Calculate >= 3.0f)
		{
			lastTime_Calculate = 0;
			Calculate();
		}

	}

	void Calculate()
	{
		if (player.isExclusive)
		{
			this.enabled = false;
			return;
		}
		for (int i = 0; i < listPosition.Count - 1; i++)
		{
			Vector2 startPosition = new Vector2(listPosition[i].x, listPosition[i].y);
			Vector2 endPosition = new Vector2(listPosition[i + 1].x, listPosition[i + 1].y);
			// The Vector2 values widen to Vector3 with z 0, so depth changes add no distance.
			distance += Vector3.Distance(startPosition, endPosition);
		}

		int meters = Mathf.FloorToInt(distance);
		if (meters > 0)
		{
			// Only whole meters are reported and the fraction carries over: 2.7 reports 2 and
			// keeps 0.7 for the next batch.
			distance = distance - meters;
			ManagerAchivment.instance.OnDriveMeters(meters);
		}

		// The last sample stays to start the next batch's first segment.
		listPosition.RemoveRange(0, Mathf.Max(listPosition.Count - 1, 0));
	}
}
