/*
 * Drives one tank panel in a shop or selection list. The panel's selected and bought flags are
 * saved in PlayerPrefs, keyed by the GameObject name. Sibling panels keep one shared selection: a
 * panel broadcasts "OnSelected" through its parent, and every sibling then marks or clears itself.
 * managerMainPlayer chooses which tank model to show. The panel listens to Shop.onBuySuccess to
 * mark a purchase, and to AchievementsManager.OnLevelUp to refresh its label and model. Update
 * checks the saved purchase every 0.2 s to unlock a locked panel.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;


public class UITank : MonoBehaviour
{
	private const string stringShare = "My tank in the game Tanks.io";

	public Text textLevl;
	public bool isSelected;
	public bool isLockItem;

	public RectTransform rectransformSelect;

	public MainMenu mainMenu;
	public GameObject btnShop;
	public GameObject openItem;
	public Button btnLvlUp;

	public int indexBuyTank;

	public ManagerMainPlayer managerMainPlayer;
	public int currentIndexTank;
	public bool isMainPlayer;

	public string inAppID = string.Empty;

	/// <summary>
	/// The getter reads PlayerPrefs and not the isSelected field, while the setter writes both.
	/// Panels sharing a GameObject name therefore share this flag.
	/// </summary>
	public bool IsSelect
	{
		get
		{
			int value = PlayerPrefs.GetInt(name + "Selected", 0);
			return value > 0;
		}
		set
		{
			isSelected = value;
			PlayerPrefs.SetInt(name + "Selected", value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public bool IsBuyItem
	{
		get
		{
			int value = PlayerPrefs.GetInt(name + "BuyItem", 0);
			return value > 0;
		}
		set
		{
			// The shop and open buttons are only toggled for locked items.
			if(isLockItem)
			{
				btnShop.gameObject.SetActive(!value);
				openItem.gameObject.SetActive(value);
			}

			PlayerPrefs.SetInt(name + "BuyItem", value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	private void OnBuyItem(ShopItem shopItem)
	{
		// A purchase counts only when its id matches this panel's inAppID and is "Tank1" or
		// "Tank2". Any other id is ignored.
		switch(shopItem.id)
		{
			case "Tank1":
                if(inAppID == shopItem.id)
				    Buy();
			    break;
            case "Tank2":
                if (inAppID == shopItem.id)
                    Buy();
                break;
		}
	}
	void Start()
	{		
		Shop.onBuySuccess += OnBuyItem;

		// The inspector value of isSelected seeds the saved flag only the first time, when no key
		// exists yet.
		if (!PlayerPrefs.HasKey(name + "Selected"))
		{
			IsSelect = isSelected;
		}
		if (!PlayerPrefs.HasKey(name + "BuyItem"))
		{
			IsBuyItem = false;
		}

		if(isMainPlayer)
		{
			AchievementsManager.OnLevelUp += OnLevelUp;
		}
	}

	private void OnDestroy()
	{
		Shop.onBuySuccess -= OnBuyItem;
		if(isMainPlayer)
		{
			AchievementsManager.OnLevelUp -= OnLevelUp;
		}
	}

	private void OnLevelUp(int level)
	{
		// Rerunning OnEnable refreshes the level label and the shown model after a level-up.
		OnEnable();
	}

	void OnEnable()
	{
		string textLevlLabel = XLocalization.Get("Level");
		// Locked items always show 99. Others show the next level: CurrentLvl 4 gives "Level: 5"
		// after the localized label.
		textLevlLabel += ": " + (isLockItem ? "99" : (AchievementsManager.CurrentLvl + 1).ToString());
		textLevl.text = textLevlLabel;
		
		if (IsSelect)
		{
			rectransformSelect.transform.position = this.transform.position;
			transform.parent.BroadcastMessage("OnSelected", this);
		}

		if(isLockItem)
		{
			btnShop.gameObject.SetActive(!IsBuyItem);
			openItem.gameObject.SetActive(IsBuyItem);
		}

		managerMainPlayer.AllHide();
		GameObject currentModel = null;
		if(managerMainPlayer.IsShowBuyTank(out currentIndexTank))
		{
			currentModel = managerMainPlayer.GetModel(indexBuyTank);
		}
		else
		{
			currentModel = managerMainPlayer.GetModelFromCurrentLevel(out currentIndexTank);
		}
		// Unlocked panels always fall back to the level-based model, so the bought-tank model set
		// above only stays for locked items.
		if(!isLockItem)
		{
			currentModel = managerMainPlayer.GetModelFromCurrentLevel(out currentIndexTank);
		}

		currentModel.SetActive(true);
	}

	float lastTime = 0.0f;
	void Update()
	{
		lastTime += Time.deltaTime;
		if (lastTime >= 0.2f)
		{
			lastTime = 0.0f;

			if (isSelected)
			{
				rectransformSelect.transform.position = this.transform.position;
				rectransformSelect.gameObject.SetActive(true);
			}

			if (isLockItem)
			{
				// Clearing isLockItem makes this unlock run once. It hides every model under
				// managerMainPlayer and then shows the bought one.
				if (IsBuyItem)
				{
					isLockItem = false;
					btnShop.SetActive(false);
					openItem.SetActive(true);

					Transform tf = managerMainPlayer.transform;
					int count = tf.childCount;
					for (int i = 0; i < count; i++)
					{
						tf.GetChild(i).gameObject.SetActive(false);
					}

					currentIndexTank = indexBuyTank;
					managerMainPlayer.GetModel(indexBuyTank).gameObject.SetActive(true);
				}

				// This check sits inside the isLockItem block, so it only runs in the same tick
				// the item unlocks.
				if(!isLockItem && btnLvlUp && btnLvlUp.IsActive())
				{
					if(AchievementsManager.CurrentLvl >= AchievementsManager.MaxLevel)
					{
						btnLvlUp.gameObject.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Each sibling receives the broadcast: the sender marks itself selected and moves the
	/// highlight, and all others clear their flag.
	/// </summary>
	void OnSelected(UITank uiTank)
	{
		if (uiTank == this)
		{
			IsSelect = true;
			rectransformSelect.transform.position = this.transform.position;
			rectransformSelect.gameObject.SetActive(true);
		}
		else
		{
			IsSelect = false;
		}
	}

	public void OnClick_Panel()
	{
		if(IsBuyItem)
		{
			managerMainPlayer.SaveSelectedTank(currentIndexTank);
			if (!IsSelect)
			{
				transform.parent.BroadcastMessage("OnSelected", this);
			}
		}
		else
		{
			// Unbought panels save the tank index for the current level, then either open the shop
			// if locked or become the selection.
			managerMainPlayer.GetModelFromCurrentLevel(out currentIndexTank);
			managerMainPlayer.SaveSelectedTank(currentIndexTank);
			if(isLockItem)
			{
				mainMenu.ShopButton_OnClick();
			}
			else
			{
				transform.parent.BroadcastMessage("OnSelected", this);
			}
		}
	}

	public void OnClick_LevelUp()
	{
		if(!IsBuyItem)
			mainMenu.ShopButton_OnClick();
	}

	public void OnClick_Sharing()
	{
		string message = XLocalization.Get(stringShare) + " :";
		Sprite sprite = null;
		if(!isLockItem && IsBuyItem)
		{
			sprite = managerMainPlayer.GetModel(indexBuyTank).GetComponent<Image>().sprite;
		}
		else if(!isLockItem)
		{
			sprite = managerMainPlayer.GetModelFromCurrentLevel(out currentIndexTank).GetComponent<Image>().sprite;
		}

		// The shown number is one-based: index 2 gives "№3". The sprite stays null for locked
		// items.
		message += " №" + (currentIndexTank + 1).ToString();

		SharingUI.Instance.Show(message, string.Empty,string.Empty,message,null,null,sprite);
	}

	[ContextMenu("Buy")]
	public void Buy()
	{
		IsBuyItem = true;
	}
}
