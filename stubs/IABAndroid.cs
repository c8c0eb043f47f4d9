// Stand-in for the in-app billing Android plugin: there is no store here, so every purchase
// answers unpaid (purchaseFailedEvent). Only a test's own call may set answerPaid.
using System;
using UnityEngine;

public static class IABAndroid
{
	public static bool answerPaid;

	public static void purchaseProduct(string productId)
	{
		Debug.Log("[billing] purchase " + productId + (answerPaid ? ": paid" : ": unpaid"));
		IABAndroidManager.Answer(productId, answerPaid);
	}
}

public static class IABAndroidManager
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string, string> purchaseSignatureVerifiedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseRefundedEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action transactionsRestoredEvent;
	public static event Action<string> transactionRestoreFailedEvent;

	internal static void Answer(string productId, bool paid)
	{
		Action<string> handlers = paid ? purchaseSucceededEvent : purchaseFailedEvent;
		if( handlers != null )
			handlers(productId);
	}
}
