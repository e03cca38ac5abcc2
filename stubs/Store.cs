// Stand-in for the app store's billing: every purchase answers unpaid. Only a test's own call
// (paysInTest, seen by the test assembly alone) can make it pay.
using UnityEngine;

public static class Store {
	internal static bool paysInTest;

	public static bool Buy(string productId){
		Debug.Log("Store: purchase of " + productId + (paysInTest ? " paid" : " not paid"));
		return paysInTest;
	}
}
