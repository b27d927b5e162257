// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing stand-in that answers unpaid; no purchase ever goes through.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum FakeStoreUIMode { Default, StandardUser, DeveloperUser }

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product item, PurchaseFailureReason r);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider { T GetExtension<T>(); }

	public interface IAppleExtensions {
		void RegisterPurchaseDeferredListener(Action<Product> callback);
		void RestoreTransactions(Action<bool> callback);
	}

	public class ProductDefinition {
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }
		public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
	}

	public class Product {
		public ProductDefinition definition { get; private set; }
		public string receipt { get; private set; }
		public Product(ProductDefinition definition, string receipt = null) { this.definition = definition; this.receipt = receipt; }
	}

	public class ProductCollection {
		public Product[] all { get; private set; }
		public ProductCollection(Product[] all) { this.all = all; }
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct { get; private set; }
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class AppleAppStore { public const string Name = "AppleAppStore"; }

	// Store-specific product ids: { "id", storeName, ... } in a collection initializer.
	public class IDs : IEnumerable {
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) ids[s] = id; }
		internal string For(string store, string fallback) { string id; return ids.TryGetValue(store, out id) ? id : fallback; }
		IEnumerator IEnumerable.GetEnumerator() { return ids.GetEnumerator(); }
	}

	public class StandardPurchasingModule {
		public FakeStoreUIMode useFakeStoreUIMode { get; set; }
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder {
		internal readonly List<Product> products = new List<Product>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) {
			// storeSpecificId takes the App Store id whenever storeIDs names one, on every
			// platform; Unity IAP picks the id for the store in use.
			products.Add(new Product(new ProductDefinition(id, storeIDs == null ? id : storeIDs.For(AppleAppStore.Name, id), type)));
			return this;
		}
	}

	public static class UnityPurchasing {
		// Hands the listener a controller with the configured products, at once.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			// OnInitializeFailed is never called here; Unity IAP initialises asynchronously and
			// can fail.
			Store store = new Store(listener, new ProductCollection(builder.products.ToArray()));
			listener.OnInitialized(store, store);
		}
	}

	// Controller and Apple extension in one; answers on a later frame, as a store does.
	sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions {
		readonly IStoreListener listener;
		public ProductCollection products { get; private set; }
		public Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }
		public T GetExtension<T>() { return this is T ? (T)(object)this : default(T); }
		/// <summary>
		/// The callback is dropped, so deferred (Ask to Buy) purchases are never reported, unlike
		/// in Unity IAP.
		/// </summary>
		public void RegisterPurchaseDeferredListener(Action<Product> callback) { }
		public void InitiatePurchase(Product product) {
			Debug.Log("Store: purchase of " + product.definition.id + " is unpaid");
			Later.Run(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable));
		}
		/// <summary>
		/// Reports success without passing any product to ProcessPurchase; Unity IAP's restore
		/// replays each owned non-consumable through ProcessPurchase.
		/// </summary>
		public void RestoreTransactions(Action<bool> callback) { Later.Run(() => callback(true)); }
	}

	// Runs store answers in the next frame's Update of a hidden object.
	sealed class Later : MonoBehaviour {
		static readonly List<Action> queue = new List<Action>();
		static GameObject host;
		internal static void Run(Action a) {
			if (host == null) {
				host = new GameObject("~UnityPurchasing");
				host.AddComponent<Later>();
				Object.DontDestroyOnLoad(host);
			}
			queue.Add(a);
		}
		void Update() {
			Action[] now = queue.ToArray();
			queue.Clear();
			foreach (Action a in now) a();
		}
	}
}
