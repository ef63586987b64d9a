/*
 * Picks which child of this object serves as the player model for a level, using the ranges in
 * levels, and swaps that model in: it moves the chosen child onto the current model, points the
 * touch panel's event triggers at the child's input handler and sets its Player level. A separate
 * path stores a selected tank index in PlayerPrefs and reports it back through IsShowBuyTank.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class ManagerMainPlayer : MonoBehaviour
{
	// "min-max,index"
	private const string levels = "0-4,0;5-9,1;10-14,2;15-19,3;20-24,4;25-29,5;30-34,6;35-39,7;40-44,8;45-49,9;50-54,10;55-59,11;60-64,12;65-69,13;70-99,14";
	public EventTrigger eventTrigger;

	public void SaveSelectedTank(int index)
	{
		// Only indices 15 and 16 are stored under TankSelected; any other index clears the key, so
		// IsShowBuyTank then returns false with indexTank 0.
		if (index == 15 || index == 16)
		{
			PlayerPrefs.SetInt("TankSelected", index);
			PlayerPrefs.Save();
		}
		else
		{
			if (PlayerPrefs.HasKey("TankSelected"))
			{
				PlayerPrefs.DeleteKey("TankSelected");
			}
			PlayerPrefs.Save();
		}
	}

	public bool IsShowBuyTank(out int indexTank)
	{
		indexTank = 0;
		if (!PlayerPrefs.HasKey("TankSelected"))
		{
			return false;
		}
		indexTank = PlayerPrefs.GetInt("TankSelected");
		return true;
	}

	public int GetIndexModel(int level)
	{
		// The table is parsed afresh on every call and matched against level plus one: level 4
		// becomes 5, falls in 5-9 and gives child index 1. A value matching no range, such as 100,
		// or -2 which becomes -1, falls through to index 1.
		level++;
		var _levels = new List<LevelData>();
		var entries = levels.Split(';');
		foreach (var item in entries)
		{
			var data = item.Split(',');
			var range = data[0].Split('-');
			int min = int.Parse(range[0]);
			int max = int.Parse(range[1]);
			int index = int.Parse(data[1]);
			_levels.Add(new LevelData(min, max, index));
		}

		foreach (var _level in _levels)
		{
			if (level >= _level.min && level <= _level.max)
			{
				return _level.index;
			}
		}
		return 1;
	}
	public class LevelData
	{
		public int min;
		public int max;
		public int index;
		public LevelData(int min, int max, int index)
		{
			this.min = min;
			this.max = max;
			this.index = index;
		}
	}
	public void AllHide()
	{
		for (int i = 0, iMax = transform.childCount; i < iMax; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	public GameObject GetModelFromCurrentLevel(out int indexSubling)
	{
		// One is added here and another inside GetIndexModel, so CurrentLvl 3 is looked up as 5
		// and gives index 1.
		indexSubling = GetIndexModel(AchievementsManager.CurrentLvl + 1);
		return transform.GetChild(indexSubling).gameObject;
	}

	public GameObject GetModel(int indexSubling)
	{
		return transform.GetChild(indexSubling).gameObject;
	}

	public Player GetPrfabModel(int level)
	{
		var indexSubling = GetIndexModel(level);
		return transform.GetChild(indexSubling).GetComponent<Player>();
	}

	public GameObject GetModel(int level, Player currentModel)
	{
		int indexSubling = GetIndexModel(level);
		// The table's highest index is 14, so GetChild needs at least 15 children here or it
		// throws.
		Transform child = transform.GetChild(indexSubling);
		child.position = currentModel.transform.position;

		// Assumes eventTrigger holds at least three entries; entries 0 and 2 go to OnTouchDown and
		// entry 1 to OnTouchUp, dropping listeners left by the previous model.
		eventTrigger.triggers[0].callback.RemoveAllListeners();
		eventTrigger.triggers[0].callback.AddListener(child.GetComponent<WormUserInputController>().OnTouchDown);

		eventTrigger.triggers[1].callback.RemoveAllListeners();
		eventTrigger.triggers[1].callback.AddListener(child.GetComponent<WormUserInputController>().OnTouchUp);

		eventTrigger.triggers[2].callback.RemoveAllListeners();
		eventTrigger.triggers[2].callback.AddListener(child.GetComponent<WormUserInputController>().OnTouchDown);

		var prf = child.GetComponent<Player>();
		prf.level = level;

		return child.gameObject;
	}

	public GameObject GetModelByIndexExclusiveTank(int indexSubling, Player currentModel)
	{
		Transform child = transform.GetChild(indexSubling);
		child.position = currentModel.transform.position;
		// The touch panel is looked up by name here, and this local hides the eventTrigger field.
		var eventTrigger = GameObject.Find("PanelTouch").GetComponent<EventTrigger>();
		eventTrigger.triggers[0].callback.RemoveAllListeners();
		eventTrigger.triggers[0].callback.AddListener(child.GetComponent<WormUserInputController>().OnTouchDown);

		eventTrigger.triggers[1].callback.RemoveAllListeners();
		eventTrigger.triggers[1].callback.AddListener(child.GetComponent<WormUserInputController>().OnTouchUp);

		eventTrigger.triggers[2].callback.RemoveAllListeners();
		eventTrigger.triggers[2].callback.AddListener(child.GetComponent<WormUserInputController>().OnTouchDown);
		var prf = child.GetComponent<Player>();
		// Marking the model exclusive makes MetersCount stop counting its distance.
		prf.level = 99;
		prf.isExclusive = true;
		return child.gameObject;
	}
}
