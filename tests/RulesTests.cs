using System.Collections.Generic;
using System.Linq;
using ObleRex.Shooter.Managers;
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void AddXPRaisesOnLevelUpOnceForEachLevelAndStopsAt99()
	{
		PlayerPrefs.DeleteAll();
		var levels = new List<int>();
		System.Action<int> onLevelUp = levels.Add;
		AchievementsManager.OnLevelUp += onLevelUp;
		// From cleared prefs, 35 XP raises levels 1 and 2, leaving 25 XP to the next.
		AchievementsManager.AddXP(35);
		Assert.Equal(new[] { 1, 2 }, levels);
		Assert.Equal(25, AchievementsManager.XPToNextLevel);
		// A million XP stops at level 99, with one event per level.
		AchievementsManager.AddXP(1000000);
		AchievementsManager.OnLevelUp -= onLevelUp;
		Assert.Equal(99, AchievementsManager.CurrentLvl);
		Assert.Equal(99, levels.Count);
	}

	[Fact]
	public void ManagerMainPlayerChoosesTheModelByLevelAndKeepsOnlyTheExclusiveTanks()
	{
		PlayerPrefs.DeleteAll();
		ManagerMainPlayer manager = new GameObject("Manager").AddComponent<ManagerMainPlayer>();
		// Level to model index: 0→0, 4 and 8→1, 9→2, 98→14, 99 and -2→1.
		Assert.Equal(new[] { 0, 1, 1, 2, 14, 1, 1 }, new[] { 0, 4, 8, 9, 98, 99, -2 }.Select(manager.GetIndexModel));
		int index;
		manager.SaveSelectedTank(16);
		Assert.True(manager.IsShowBuyTank(out index));
		Assert.Equal(16, index);
		manager.SaveSelectedTank(3);
		Assert.False(manager.IsShowBuyTank(out index));
		Assert.Equal(0, index);
	}

	[Fact]
	public void PoolHandsBackAnInactiveObjectBeforeItMakesANewOne()
	{
		PoolGameObjects pool = new GameObject("Pool").AddComponent<PoolGameObjects>();
		pool.goPrefab = new GameObject("Prefab");
		pool.goPrefab.SetActive(false);
		GameObject first = pool.GetObject();
		Assert.Same(first, pool.GetObject());
		// Passing true activates the reused object, so the next call must make a new one: two in
		// the list.
		GameObject second = pool.GetObject(Vector3.zero, Quaternion.identity, true);
		Assert.Same(first, second);
		Assert.NotSame(first, pool.GetObject());
		Assert.Equal(2, pool.GetList.Count);
	}
}
