// Stand-in for the maker's licence and subscription service (RenneVan library, not available
// here). It stands for a licence server that always refuses: never licensed, never subscribed,
// every activation refused, no activations.
using System.Collections.Generic;

namespace RenneVan.ActivationsAndSubscription.APIV3
{
    public class Activation
    {
        public string LicenseKey { get; set; }
        public string ActivationId { get; set; }
    }

    public class ApiReponse<T>
    {
        public string Status { get; set; }
        public T resultData { get; set; }
    }

    public class SubscriptionStatus
    {
        public bool? IsSubscribed { get; set; }
    }

    public class LicenseService
    {
        private static readonly LicenseService instance = new LicenseService();

        public static LicenseService SharedInstance()
        {
            return instance;
        }

        public static SubscriptionStatus GetStatus()
        {
            return new SubscriptionStatus { IsSubscribed = false };
        }

        public bool IsLicensed => false;

        /// <summary>Tries to activate this copy with a key; the answer is always a refusal.</summary>
        public bool Activate(string licenseKey)
        {
            return false;
        }

        public List<Activation> GetActivations()
        {
            return new List<Activation>();
        }
    }
}
