/*
 * Opens the shop panel when a shop button is clicked.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public GameObject panelShop;

	public void ShopButton_OnClick()
	{
		panelShop.SetActive(true);
	}
}
