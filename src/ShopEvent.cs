/*
 * An event carrying currency and amount as strings alongside its type; PURCHASE is its only type
 * name.
 */
using UnityEngine;

public class ShopEvent : BaseEvent {
	static public string PURCHASE = "PURCHASE";
	public string currency, amount;
	
	public ShopEvent(string eventTypeIn,string currencyIn, string amountIn, object dataIn = null) : base (eventTypeIn, dataIn){
		currency = currencyIn;
		amount = amountIn;
	}	
}
