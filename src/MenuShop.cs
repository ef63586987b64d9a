/*
 * Applies shop purchases, subscribed from Start to OnDestroy: "Level up" grants exactly the XP
 * still needed, "ADS" adds gold equal to the cost truncated to int, other ids do nothing.
 */
using UnityEngine;

public class MenuShop : MonoBehaviour
{        
    // Use this for initialization
    void Start()
    {
        Shop.onBuySuccess += OnBuyItem; 
    }

    void OnDestroy()
    {
        Shop.onBuySuccess -= OnBuyItem;
    }

    void OnBuyItem(ShopItem shopItem)
    {
        switch(shopItem.id)
        {
            case "Level up":
            AchievementsManager.AddXP( AchievementsManager.XPToNextLevel );
            break;
            
            case "ADS":
        	AchievementsManager.AddGold((int) shopItem.cost);
            break;
        }
    }
}
