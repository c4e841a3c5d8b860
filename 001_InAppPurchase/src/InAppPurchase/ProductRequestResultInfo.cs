/*
 * Holds a store product's id and its localized price text, both fixed when it is constructed.
 */
namespace InAppPurchase
{
	public class ProductRequestResultInfo
	{
		public ProductRequestResultInfo(string productId, string localizedPrice)
		{
			this.productId = productId;
			this.localizedPrice = localizedPrice;
		}

		public string productId { get; private set; }

		public string localizedPrice { get; private set; }
	}
}
