// Stand-in for the app store's billing (not available here): a purchase answers unpaid; only a test sets paid.
using UnityEngine;

public static class Billing
{
	public static bool answerPaid;

	public static bool Purchase(string productId)
	{
		Debug.Log("Billing " + productId + ": " + (answerPaid ? "paid" : "unpaid"));
		return answerPaid;
	}
}
