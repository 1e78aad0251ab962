// Stand-in for the outside services the game talks to: the Play Games plug-in's sign-in and
// leaderboard (GooglePlayGames, UnityEngine.Social, UnityEngine.SocialPlatforms), Unity Ads
// (UnityEngine.Advertisements) and Unity IAP (UnityEngine.Purchasing). Nothing leaves the machine.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Passes each call to the active platform; with none active, nothing signs in or is kept.
    /// </summary>
    public static class Social
    {
        sealed class NoUser : ILocalUser
        {
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
        }

        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser { get { return Active == null ? new NoUser() : Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Active == null) callback(false);
            else Active.ReportScore(score, board, callback);
        }

        public static void ShowLeaderboardUI() { Active?.ShowLeaderboardUI(); }
    }
}

namespace GooglePlayGames
{
    /// <summary>
    /// Signs in a local user and keeps the best score of each board while signed in.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            /// <summary>
            /// Succeeds at once with no account or network, whereas the plug-in's sign-in can fail
            /// or be cancelled.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!best.TryGetValue(board, out long old) || score > old)) best[board] = score;
            callback(user.authenticated);
        }

        /// <summary>
        /// Writes each kept best score to the log instead of opening the plug-in's leaderboard
        /// screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in best) Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
        }

        public void SignOut() { user.authenticated = false; }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// How the next videos end once initialised; tests set Skipped or Failed.
        /// </summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool isInitialized { get; private set; }

        /// <summary>
        /// Ignores both arguments and is ready at once.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback?.Invoke(isInitialized ? result : ShowResult.Failed);
        }
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable, Unknown }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        /// <summary>
        /// The product type is not kept, only the id.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id });
            return this;
        }
    }

    /// <summary>
    /// The store answers unpaid: every purchase fails unless a test's own call has set pays.
    /// </summary>
    public static class UnityPurchasing
    {
        sealed class Store : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public List<ProductDefinition> products;

            public void InitiatePurchase(string productId)
            {
                // An id that was never added fails as unavailable, even when pays is set.
                ProductDefinition definition = products.Find(p => p.id == productId);
                var product = new Product { definition = definition ?? new ProductDefinition { id = productId } };
                if (definition == null) listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                else if (!pays) listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                else listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
        }

        /// <summary>
        /// Only a test sets this, to have purchases paid.
        /// </summary>
        public static bool pays;

        /// <summary>
        /// Calls OnInitialized before returning, with every added product. Unity IAP answers later,
        /// once the store replies, and can call OnInitializeFailed instead.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener, products = builder.products };
            listener.OnInitialized(store, store);
        }
    }
}
