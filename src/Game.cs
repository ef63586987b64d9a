using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shows the main tank and keeps the bots and resources on the field.
/// </summary>
public class Game : MonoBehaviour
{
	public static Game instance;
	public static List<GameObject> resources = new List<GameObject>();
	public static List<Chine> chines = new List<Chine>();

	public bool isGameOver;
	public ManagerMainPlayer managerMainPlayer;
	// The model shown now; before the first spawn, the one whose place the spawn takes.
	public Player player;
	public Player prefabBot;
	public GameObject prefabResource;
	public int countBots = 5;
	public int countResources = 10;
	private List<Player> bots = new List<Player>();

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		SpawnPlayer();
	}

	public void SpawnPlayer()
	{
		GameObject model;
		int indexTank;
		if (managerMainPlayer.IsShowBuyTank(out indexTank))
		{
			model = managerMainPlayer.GetModelByIndexExclusiveTank(indexTank, player);
		}
		else
		{
			model = managerMainPlayer.GetModel(AchievementsManager.CurrentLvl + 1, player);
		}
		if (player.gameObject != model)
		{
			player.gameObject.SetActive(false);
		}
		player = model.GetComponent<Player>();
		model.SetActive(true);
		player.SetGodMode();
		isGameOver = false;
		Time.timeScale = 1;
	}

	void Update()
	{
		bots.RemoveAll(bot => bot == null);
		while (bots.Count < countBots)
		{
			bots.Add(Spawn(prefabBot.gameObject).GetComponent<Player>());
		}
		// A new resource joins Game.resources in its own Start.
		for (int i = resources.Count(resource => resource != null); i < countResources; i++)
		{
			Spawn(prefabResource);
		}
	}

	GameObject Spawn(GameObject prefab)
	{
		GameObject go = Instantiate(prefab);
		Vector3 point = Field.instance.GetRundomPoint();
		point.z = prefab.transform.position.z;
		go.transform.position = point;
		return go;
	}
}
