// Stand-in for Unity IAP's ProductCollection (UnityEngine.Purchasing): the products on sale.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();

		public Product WithID (string id)
		{
			return all.Find(p => p.definition.id == id);
		}
	}
}
