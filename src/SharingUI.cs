/*
 * Fills the share panel with a message and sprite and shows it; Awake makes this the shared
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharingUI : MonoBehaviour
{
	public static SharingUI Instance;
	public GameObject panel;
	public Text textMessage;
	public Image image;

	void Awake()
	{
		Instance = this;
	}

	public void Show(string message, string subject, string url, string text, string imagePath, string chooserTitle, Sprite sprite)
	{
		textMessage.text = message;
		image.sprite = sprite;
		panel.SetActive(true);
	}
}
