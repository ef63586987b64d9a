using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// onBuySuccess is raised once an item is had: "ADS" after a rewarded video, the others once the store
/// answers paid.
/// </summary>
public class Shop : MonoBehaviour
{
	public static event Action<ShopItem> onBuySuccess;
	public List<ShopItem> items = new List<ShopItem>();

	public void Buy(string id)
	{
		ShopItem item = items.Find(i => i.id == id);
		if (item.id == "ADS")
		{
			AdsManager.Instance.ShowRewardedVideo(() => BuySuccess(item));
		}
		else if (Billing.Purchase(item.id))
		{
			BuySuccess(item);
		}
	}

	void BuySuccess(ShopItem item)
	{
		if (onBuySuccess != null)
		{
			onBuySuccess(item);
		}
	}
}
