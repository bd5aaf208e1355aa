/*
 * Checks an in-app purchase signature against a key assembled at call time. Three stored constants
 * are each passed through InAppBillingSecurity.TransformString with the indexes 1, 2 and 3. The
 * three results are concatenated in that order to form the key for
 * InAppBillingSecurity.VerifyPurchase. The check runs synchronously and its result is wrapped in a
 * completed Task.
 */
using System.Threading.Tasks;
using Plugin.InAppBilling;
using static Plugin.InAppBilling.InAppBillingImplementation;

namespace Quaterio.Droid.Services
{
    public class InAppBillingVerifyPurchaseService : IInAppBillingVerifyPurchase
    {
        private const string key1 = "LHHCHk@OCfjpijhF8v1C@PDG@@NB@P9@LHHCBfJB@PD@nJOPHOHlu522`{tQ2BEH7xujTok3LDN{Nn30S9JrpPRTRmGt8yGdFYJXSRPS[ETFeuuO1{`dsQtNJWbrXXfY8";
        private const string key2 = "F0K:SPOO6t@h6Sv`;5Mn7A)UZ4OU)LVePR:4)QdkivPhRSipl@CCkv{a6VxNwLTQgXg7nrzJm:oalLTCXnCI:fVJR@cQfdJAFwNF)2ivJFoICRe0RKjfJT@g0;S4VXSzi";
        private const string key3 = "RrJUFU1bvoA7oi,E7K[[Mj{[iMNaKrqwEIgqR6NW5jmM42kMS6rGz0vUNdyB({UIO[ayLmyesmSJ;iHBq{hNmeuohtj:Q:Y0Rvm3OsFwIKOwN;0NitR[H0V{tzJTgw7RJGBRBA";

        public Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null)
        {
            // The index given to each fragment and the p1 + p2 + p3 order must stay matched,
            // because any change yields a different key.
            var p1 = InAppBillingSecurity.TransformString(key1, 1);
            var p2 = InAppBillingSecurity.TransformString(key2, 2);
            var p3 = InAppBillingSecurity.TransformString(key3, 3);

            return Task.FromResult(InAppBillingSecurity.VerifyPurchase(p1 + p2 + p3, signedData, signature));
        }
    }
}
