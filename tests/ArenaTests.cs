using System.Linq;
using ObleRex.Shooter.Managers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests
{
	static int Segments(Player player)
	{
		return Game.chines.Count(c => c.ownerPlayer == player);
	}

	static string Label(Player player)
	{
		// Finds the health panel that follows this player; Single throws if none or more than one
		// does.
		return Object.FindObjectsOfType<SliderHealthPlayer>().Single(s => s.targetTransform == player.transform).GetComponentInChildren<Text>().text;
	}

	[Fact]
	public void ArenaStartShowsTheLevelModelWithGodModeLabelsAndChainsAndKeepsBotsAndResources()
	{
		Play.Load("game");
		// Set after loading but before the wait, so the arena reads a stored 5, which the label
		// shows as Lvl 6.
		PlayerPrefs.SetInt("AchievementsManager_Level", 5);
		Play.Run("wait 0.2");
		Player main = Game.instance.player;
		Assert.Equal("Model 1", main.name);
		Assert.True(main.godMode);
		Assert.Equal("Player < Lvl 6 >", Label(main));
		Assert.Equal(8, Segments(main));
		SliderHealthPlayer panel = Object.FindObjectsOfType<SliderHealthPlayer>().Single(s => s.targetTransform == main.transform);
		// The panel sits 30 pixels above the tank's screen point.
		Assert.Equal(Camera.main.WorldToScreenPoint(main.transform.position).y + 30, panel.transform.position.y, 3);
		Player[] bots = Object.FindObjectsOfType<Player>().Where(p => p.CompareTag("Bot")).ToArray();
		Assert.Equal(5, bots.Length);
		Assert.All(bots, bot => Assert.Matches("^[A-Za-z]+ < Lvl 0 >$", Label(bot)));
		Assert.Equal(10, Game.resources.Count(r => r != null));
	}

	[Fact]
	public void TouchTurnsTheMainTankTowardTheTouchedPointWhileHeld()
	{
		Player main = Play.Arena().player;
		Play.Run("touch 900 270", "wait 1", "release");
		// A heading of 270 degrees points the tank's up vector along +x.
		Assert.Equal(270, main.transform.eulerAngles.z, 0);
		float x = main.transform.position.x;
		// A tap released at once leaves the heading alone; the tank keeps going along +x, 2 units
		// in 1 second.
		Play.Run("touch 480 0", "release", "wait 1");
		Assert.Equal(270, main.transform.eulerAngles.z, 0);
		Assert.Equal(x + 2, main.transform.position.x, 1);
	}

	[Fact]
	public void TheJoystickTurnsTheTankTowardTheStick()
	{
		Player main = Play.Arena(true).player;
		Play.Run("stick 50 0", "wait 1");
		Assert.Equal(270, main.transform.eulerAngles.z, 0);
		// (-30, -40) has length 50, so the expected up vector is (-0.6, -0.8).
		Play.Run("stick -30 -40", "wait 1.5", "stick");
		Vector3 up = main.transform.up;
		Assert.Equal(-0.6f, up.x, 1);
		Assert.Equal(-0.8f, up.y, 1);
	}

	[Fact]
	public void BotsWanderFromTheCentreToRandomPointsOfTheField()
	{
		Game game = Play.Arena();
		game.player.transform.position = new Vector3(12, -9);
		Player bot = Play.Bot(0.5f, 0.5f);
		Play.Run("wait 0.9");
		Assert.Equal(Vector3.zero, bot.transform.position);
		Play.Run("wait 3");
		Vector3 position = bot.transform.position;
		// At least 1.5 from the centre and inside the ±15 by ±10 field.
		Assert.InRange(position.magnitude, 1.5f, 20);
		Assert.InRange(position.x, -15, 15);
		Assert.InRange(position.y, -10, 10);
	}

	[Fact]
	public void AHeadOnAnotherTanksChainDiesAndItsOwnerIsCredited()
	{
		Game game = Play.Arena();
		Play.Run("wait 1");
		Player main = game.player;
		Chine last = Game.chines.Last(c => c.ownerPlayer == main);
		Player bot = Play.Bot(last.transform.position.x, last.transform.position.y);
		Play.Run("wait 0.1");
		// Unity's == treats a destroyed object as null, yet the reference still lets PlayerName be
		// read below.
		Assert.True(bot == null);
		// A kill is worth 5 XP.
		Assert.Equal(5, AchievementsManager.XP);
		Assert.EndsWith(" killed " + bot.PlayerName, Object.FindObjectsOfType<Chat>()[0].text.text);
		Assert.Equal(1, GameObject.Find("PoolExplosion").GetComponent<PoolGameObjects>().GetActiveObjects());
		Assert.Equal(1, GameObject.Find("PoolTrack").GetComponent<PoolGameObjects>().GetActiveObjects());

		// Without god mode, driving onto its own chain must not end the game.
		main.godMode = false;
		main.transform.position = last.transform.position;
		Play.Run("wait 0.1");
		Assert.False(game.isGameOver);
	}

	[Fact]
	public void HeadOnContactKillsTheBotUnderGodModeAndEndsTheGameWithout()
	{
		Game game = Play.Arena();
		Player bot = Play.Bot(0, 0.5f);
		Play.Run("wait 0.1");
		Assert.True(bot == null);
		Assert.False(game.isGameOver);

		game.player.godMode = false;
		Play.Bot(game.player.transform.position.x, game.player.transform.position.y + 0.5f);
		Play.Run("wait 0.1");
		Assert.True(game.isGameOver);
		Assert.NotNull(GameObject.Find("PanelEnd"));
	}

	[Fact]
	public void TouchingABorderKillsAndRestingInItHurtsEveryTwoSecondsThroughGodMode()
	{
		Game game = Play.Arena();
		Player bot = Play.Bot(0, -10);
		Play.Run("wait 0.1");
		Assert.True(bot == null);

		// -15.5 lies beyond the field's x edge of -15.
		game.player.transform.position = new Vector3(-15.5f, -5);
		Play.Run("wait 0.1", "tap Continue", "wait 1.5");
		Assert.False(game.isGameOver);
		Assert.True(game.player.godMode);
		// After 2.1 s in the border, the next hurt strips god mode and ends the game.
		Play.Run("wait 0.6");
		Assert.False(game.player.godMode);
		Assert.True(game.isGameOver);
	}

	[Fact]
	public void APickUpGivesXPGoesWithAnExplosionAndIsReplaced()
	{
		Game game = Play.Arena();
		// Set before the wait, so only one resource is spawned.
		game.countResources = 1;
		Play.Run("wait 0.1");
		GameObject resource = Game.resources.Single(r => r != null);
		resource.transform.position = game.player.transform.position;
		Play.Run("wait 0.1");
		Assert.True(resource == null);
		Assert.Equal(1, AchievementsManager.XP);
		Assert.Equal(1, GameObject.Find("PoolExplosion").GetComponent<PoolGameObjects>().GetActiveObjects());
		// Unity names an instantiated copy with a "(Clone)" suffix.
		Assert.NotNull(GameObject.Find("Track(Clone)"));
		Assert.Single(Game.resources, r => r != null);
	}

	[Fact]
	public void LevelUpShowsTheNewLevelAndGrowsTheChain()
	{
		Player main = Play.Arena().player;
		AchievementsManager.AddXP(AchievementsManager.XPToNextLevel);
		Assert.Equal("Player < Lvl 2 >", Label(main));
		Assert.Equal(4, Segments(main));
	}

	[Fact]
	public void MetersDrivenAreReportedAndSaved()
	{
		Play.Arena().player.transform.position = new Vector3(0, -9);
		Play.Run("wait 3.1");
		// The prefs are wiped in between, so the 6 found in the file was written by the later
		// report.
		PlayerPrefs.DeleteAll();
		Play.Run("wait 3");
		Assert.Equal(6, ManagerAchivment.Meters);
		Assert.Contains("ManagerAchivment_Meters\t6", System.IO.File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void GameOverPausesWithAnAdAndContinueBringsTheTankBackWithAFreshGodMode()
	{
		Game game = Play.Arena();
		Player main = game.player;
		main.transform.position = new Vector3(0, -9);
		Play.Bot(8, 8);
		Play.Run("wait 4");
		Chine chine = Game.chines.Last(c => c.ownerPlayer != main);
		main.godMode = false;
		main.transform.position = chine.transform.position;
		string output = Play.Run("wait 0.1");
		Assert.True(game.isGameOver);
		// Game over pauses by setting the time scale to 0; Continue puts it back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("AppLovin interstitial", output);

		Assert.Contains("AppLovin rewarded video", Play.Run("tap Continue"));
		Assert.False(game.isGameOver);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PanelEnd"));
		Play.Run("wait 1.5");
		Assert.True(main.godMode);
	}
}
