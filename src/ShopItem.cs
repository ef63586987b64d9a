/*
 * A shop entry: an item id and its price.
 */
using System;

[Serializable]
public class ShopItem
{
	public string id;
	public float cost;
}
