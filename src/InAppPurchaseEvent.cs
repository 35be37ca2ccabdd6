/// <summary>
/// Event type names for the outcome of an in-app purchase.
/// </summary>
public class InAppPurchaseEvent : BaseEvent {

	public static string PURCHASE_SUCCESS = "PURCHASE_SUCCESS";
	public static string PURCHASE_FAILED = "PURCHASE_FAILED";
	public static string PURCHASE_CANCELLED = "PURCHASE_CANCELLED";

	public InAppPurchaseEvent(string eventTypeIn, System.Object dataIn = null) : base(eventTypeIn, dataIn) {
	}
}
