// Stand-in for Unity IAP's Product (UnityEngine.Purchasing): a product on sale and its last receipt.
namespace UnityEngine.Purchasing
{
	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get; private set; }
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }

		internal Product (ProductDefinition definition)
		{
			this.definition = definition;
			availableToPurchase = true;
		}

		public override string ToString ()
		{
			return "Product " + definition.id;
		}
	}
}
