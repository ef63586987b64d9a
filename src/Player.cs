/*
 * Drives a player or bot from its tag: Start builds a screen panel that follows it, sets its name
 * and spawns a chain of Chine links. It dies by colliding with another Player, by coming within
 * radiuse of a Chine owned by someone else in Game.chines, or through HitBording. Each death
 * prints to chat. The main player then triggers GameOver, while any other player destroys itself
 * and takes an explosion and a track from the pools. God mode skips the collision and proximity
 * checks for five seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	private const string tagPlayer = "Player";
	private const string strBullet = "Bullet";
	private const string strPlayer = "Player";
	private const string strPlayerBot = "Bot";
	private const string strResource = "Resource";
	public bool godMode;
	private float timeGodMode;
	/// <summary>
	/// Shared by every Player. User_OnCollisionEnter2D stores only the first collider it sees and
	/// leaves it unchanged afterwards.
	/// </summary>
	static	public Collider2D lastCollision = null;
	public ObleRex.Shooter.Managers.PoolGameObjects poolExplosion;
	public ObleRex.Shooter.Managers.PoolGameObjects poolTrack;
	string m_PlayerName;
	public Transform paretnUIForSlider;
	private Text textPlayer;
	public bool isExclusive;
    private float lastSpeedReload;

	public List<Chine> myChines = new List<Chine>();
	public float speedBullet = 1f;
	public float radiuseWhichSee = 15f;

	Chat chat;
	Transform informationPanel;
	public GameObject gPrefab_InformationPanel;
	public bool isMainPlayer;
	public bool isBotPlayer;

	[HideInInspector]
	public GameObject gohead;
	/// <summary>
	/// Tail of the chain. CreateChine points each new link at it and then makes that link the new
	/// tail.
	/// </summary>
	public Transform lastChine;	
	public Chine prefab_Chine;
	public Transform parentChines;
    public int level;

    /// <summary>
    /// Resetting the timer makes the five seconds count from this call.
    /// </summary>
    public void SetGodMode()
    {
	    godMode = true;
	    timeGodMode = 0;
    }

	/// <summary>
	/// Destroy is deferred to the end of the frame, so Explosion can still read this transform
	/// afterwards.
	/// </summary>
	private void DiePlayer(Player whoKillMe_player)
    {
        ChatDie(whoKillMe_player);
        if (isMainPlayer) GameOver ();
	    else {
		    whoKillMe_player.GotExperiencePoints(true);
		    Destroy (gameObject);
		    Explosion ();
	    }
    }

	private void DiePlayerFromBorder()
	{
		ChatDieFromBody ();
		if (isMainPlayer) GameOver ();
		else {
			Destroy (gameObject);
			Explosion ();
		}
	}

	/// <summary>
	/// Reports this player as its own killer in chat.
	/// </summary>
	public void HitBording(){
		ChatDie(this);
		if (isMainPlayer) GameOver ();
		else {
            GotExperiencePoints(true);
			Destroy (gameObject);
			Explosion ();
		}
	}
		
	public void User_OnCollisionEnter2D(Collider2D collider){		 
		if (lastCollision == null) {
			lastCollision = collider;
		}


		Player playerCollision = collider.GetComponent<Player>();
		// The case depends on the collided Player: if it is the main player and not in god mode,
		// GameOver runs. Otherwise this object credits itself, is destroyed and explodes.
		if (playerCollision) {
			ChatDie (playerCollision);
			if (playerCollision.isMainPlayer && !playerCollision.godMode) GameOver ();
			else {
                GotExperiencePoints(true);
				Destroy (gameObject);
				Explosion ();
			}
				
		}
	}


	public string PlayerName
	{
		get
		{
			return m_PlayerName;
		}
		private  set
		{
			m_PlayerName = value;
			if (textPlayer) {
				// Shows the name and level, e.g. "Rex < Lvl 3 >". It runs only once textPlayer
				// exists.
				textPlayer.text = string.Format ("{0} < Lvl {1} >", value,level);
			}
		}
	}

	void OnReplay(){
        print("TODO: OnReplay");
        Game.instance.SpawnPlayer();
    }

    /// <summary>
    /// Only the main player subscribes, in Start. With a panel present, level becomes CurrentLvl +
    /// 1 (CurrentLvl 2 shows Lvl 3), and each event adds one link.
    /// </summary>
    void OnLevelUp(int lvl){
		// level up работает только для основного игрока
		if (gameObject && CompareTag(strPlayer)) {
			level = lvl;
			if (textPlayer) {
				level = AchievementsManager.CurrentLvl + 1;
				textPlayer.text = string.Format ("{0} < Lvl {1} >", m_PlayerName,level);
				CreateChine ();
			}
		}

    }

    /// <summary>
    /// The link is parented to the player first, so its local position copies the prefab's offset
    /// from the player. It is then moved under parentChines, keeping its world position.
    /// </summary>
    void CreateChine()
	{
		if (lastChine == null) {
			lastChine = transform;
		}

		var chi = Instantiate (prefab_Chine);
		chi.transform.SetParent (transform);
		chi.transform.localScale = Vector3.one;
		chi.transform.localPosition = prefab_Chine.transform.localPosition;
		chi.target = lastChine;
		chi.transform.SetParent (parentChines);
		Vector3 vec = chi.transform.position;
		// Sets z to 0.01 more than the previous tail's, so each link sits at its own depth.
		vec.z = lastChine.transform.position.z + 0.01f;
		chi.transform.position = vec;
		chi.gameObject.SetActive (true);

	

		lastChine = chi.transform;
        chi.ownerPlayer = this;
	}

	void Start() {
		isMainPlayer = CompareTag (strPlayer);
		isBotPlayer = CompareTag (strPlayerBot);
		// lastChine must already be assigned here, because CreateChine's null fallback runs only
		// later.
		gohead = lastChine.gameObject;

		// Falls back to the Chine on the first child.
		if (prefab_Chine == null) {
			prefab_Chine = transform.GetChild (0).GetComponent<Chine> ();
		}
			
		informationPanel = Instantiate (gPrefab_InformationPanel).transform;
		informationPanel.SetParent (paretnUIForSlider);
		informationPanel.GetComponent<SliderHealthPlayer> ().targetTransform = transform;
		textPlayer = informationPanel.GetComponentInChildren<Text> ();

		// The name is set after textPlayer is found, so the setter can fill the label.
		if (isMainPlayer)
			PlayerName = AppInfo.Instance.PlayerName;
		else
			PlayerName = Multiplayer.Users.Instance.GetPlayer ();
		
		if (isMainPlayer) {
			if (GameMenu.Instance) {
				GameMenu.Instance.OnReplaySuccess += OnReplay;
			}
				
			AchievementsManager.OnLevelUp += OnLevelUp;
			// Creates CurrentLvl + 3 links: level 0 gives 3, level 2 gives 5.
			for (int i = 0, count = AchievementsManager.CurrentLvl; i < count + 3; i++) {
				CreateChine ();
			}
		} else {
			for (int i = 0, count = AchievementsManager.CurrentLvl; i < count + 3; i++) {
				CreateChine ();
			}
		}
	}	

	/// <summary>
	/// On the first enable this runs before Start, when textPlayer is still null, so the label is
	/// refreshed only on later enables.
	/// </summary>
	private void OnEnable()
	{
		isMainPlayer = CompareTag (strPlayer);
		isBotPlayer = CompareTag (strPlayerBot);
		if (textPlayer && isMainPlayer) {
				level = AchievementsManager.CurrentLvl + 1;
			textPlayer.text = string.Format ("{0} < Lvl {1} >", m_PlayerName,level);
		}	
	}

	Vector3 TranslateZPosition(Vector3 prefabPosition, Vector3 newPosition){
		return new Vector3 (newPosition.x, newPosition.y, prefabPosition.z);
	}

	private void OnDisable()
	{
		if (informationPanel) {
			informationPanel.gameObject.SetActive (false);
		}	
	}

	private void OnDestroy()
	{
		if (informationPanel) {
			Destroy (informationPanel.gameObject);
		}
        if (isMainPlayer)
        {
            // Matches the subscription in Start, so the static event does not keep calling a
            // destroyed player.
            AchievementsManager.OnLevelUp -= OnLevelUp;
        }
        
	}

	void Explosion(){
		GameObject go = poolExplosion.GetObject (null);
		// Takes the player's x and y but keeps the pooled object's own z.
		go.transform.position = TranslateZPosition (go.transform.position, transform.position);
		go.SetActive (true);

		GameObject go2 = poolTrack.GetObject (null);
		go2.transform.position = TranslateZPosition (go2.transform.position, transform.position);
		go2.SetActive (true);
	}

	void Update(){		
		// God mode ends 5 seconds after SetGodMode.
		timeGodMode += Time.deltaTime;
		// The timer runs every frame and resets every five seconds.
		if (timeGodMode >= 5f) {
			timeGodMode = 0;
			godMode = false;
		}
		if (godMode)
			return;
		
		
		Vector3 pos = transform.position;
		Vector2 mePosition = new Vector2 (pos.x,pos.y);
		var chines = Game.chines;
		for (int i = 0; i < chines.Count; i++) {
			if (chines [i] != null && chines [i].ownerPlayer != this) {
				// Compares in 2D. A player at (0,0) and a link at (3,4) with radiuse 5 are 5
				// apart, so the player dies.
				var dist = Vector2.Distance (mePosition, chines [i].position);
				if (dist <= chines[i].radiuse) {				
					if (isMainPlayer || isBotPlayer) {
						Player playerCollision = chines [i].ownerPlayer;
						playerCollision.GotExperiencePoints (true);
						ChatDie (playerCollision);
						if (isMainPlayer)
							GameOver ();
						else if (isBotPlayer) {
							Destroy (gameObject);
							Explosion ();
							// Returns because this object is being destroyed, which stops further
							// checks.
							return;
						}					
					}
				}
			}
		}
	}

    public void OnCollisionEnter2D(Collision2D collision2D){
	     // In god mode every physical collision is ignored.
	     if(godMode)return;
	     User_OnCollisionEnter2D(collision2D.collider);
    }
    

    /// <summary>
    /// Counts only for the main player when not exclusive. isTank is true for player kills and
    /// false for resources.
    /// </summary>
    public void GotExperiencePoints(bool isTank)
    {
        if (isMainPlayer && !isExclusive) 
        {
            ManagerAchivment.instance.OnTankBrought(isTank);
        }
    }

    private void GameOver()
    {
        print("GameOver");
        // Requires a scene object named "Core" that has a Game component.
        GameObject.Find("Core").GetComponent<Game>().isGameOver = true;
        GameMenu.Instance.OnEnd(false, 0, 0, -1);
    }

    void ChatDie(Player whoKillMe){
		Chat.instance.Print (whoKillMe, this);
	}

	void ChatDieFromBody(){
		Chat.instance.PrintHeroDie (this);
	}
}
