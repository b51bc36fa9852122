// Stand-in for the app store's billing, which can't be had here: every purchase is answered unpaid.
// Only a test's own call to PayForTest makes it answer paid.
using System;
using UnityEngine;

public static class AppStore {
	static bool connected;
	static bool paid;

	public static void Connect () { connected = true; }

	/// <summary>For tests only: whether the following purchases are answered paid.</summary>
	public static void PayForTest (bool pay) { paid = pay; }

	/// <summary>Asks for the product; answer is told whether it was paid.</summary>
	public static void Purchase (string productId, Action<bool> answer) {
		Debug.Log("Billing: " + productId + (connected && paid ? " paid" : " not paid"));
		answer(connected && paid);
	}
}
