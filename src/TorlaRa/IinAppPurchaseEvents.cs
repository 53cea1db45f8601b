namespace TorlaRa
{
	/// <summary>
	/// What a caller of AndroidInAppPurchases.PurchaseItem hears once its purchase is consumed.
	/// </summary>
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful (string sku);
	}
}
