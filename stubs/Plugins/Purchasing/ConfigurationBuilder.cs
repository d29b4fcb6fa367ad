// Stand-in for Unity IAP's ConfigurationBuilder (UnityEngine.Purchasing): the modules and the products to sell.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ConfigurationBuilder
	{
		internal List<IPurchasingModule> modules = new List<IPurchasingModule>();
		internal List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance (IPurchasingModule first, params IPurchasingModule[] rest)
		{
			ConfigurationBuilder builder = new ConfigurationBuilder();
			builder.modules.Add(first);
			builder.modules.AddRange(rest);
			return builder;
		}

		public T Configure<T> () where T : IStoreConfiguration
		{
			foreach (IPurchasingModule module in modules) {
				if (module is T) return (T)module;
			}
			return default(T);
		}

		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs)
		{
			string storeSpecificId = id;
			foreach (KeyValuePair<string, string> pair in storeIDs) {
				// Always takes the Google Play id when one is given, unlike Unity IAP, which uses
				// the running store's id.
				if (pair.Key == GooglePlay.Name) storeSpecificId = pair.Value;
			}
			products.Add(new ProductDefinition(id, storeSpecificId));
			return this;
		}
	}
}
