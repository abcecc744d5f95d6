using System;
using System.Collections.Generic;
using System.Text.Json;
using Tizen.TV.Service.Billing;
using Xunit;

namespace TizenTvTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts with its own plugin and an
    /// empty reply list kept in event order.
    /// </summary>
    public class BillingTests
    {
        private const string PayDetail = "{\"ItemID\":\"gem-pack\",\"ItemPrice\":\"0.99\"}";
        private readonly BillingPlugin plugin = new BillingPlugin();
        private readonly List<string> replies = new List<string>();

        public BillingTests()
        {
            // Purchase replies are recorded as the JSON result, one space, then OptionalData;
            // BoughtItemIsAnsweredUnpaid splits on that space.
            plugin.BuyItemEventHandler += (sender, e) => replies.Add(e.Result + " " + e.OptionalData);
            plugin.RequestAPIEventHandler += (sender, e) => replies.Add(e.Result);
#pragma warning disable CS0618
            // This event is obsolete, hence the suppressed warning; screen answers are recorded as
            // Result, a space, then ResultDetail.
            plugin.ShowDeepLinkEventHandler += (sender, e) => replies.Add(e.Result + " " + e.ResultDetail);
#pragma warning restore CS0618
        }

        /// <summary>
        /// Parses a whole recorded reply, so it only suits Open API replies, which hold nothing but
        /// JSON.
        /// </summary>
        private JsonElement Reply(int index) => JsonDocument.Parse(replies[index]).RootElement;

        [Fact]
        public void PluginGivesItsVersion()
        {
            Assert.Equal("4.4.0", plugin.GetVersion());
        }

        [Fact]
        public void PluginNeedsBillingPrivilege()
        {
            // The privilege is checked when the plugin is constructed, so the constructor itself
            // throws.
            TestSettings.WithoutPrivilege("http://developer.quavilor.com/privilege/billing",
                () => Assert.Throws<MethodAccessException>(() => new BillingPlugin()));
        }

        [Fact]
        public void BoughtItemIsAnsweredUnpaid()
        {
            Assert.True(plugin.BuyItem("app.id", BillingRequestServerType.Dev, PayDetail));

            Assert.Single(replies);
            // The reply is JSON, " ", then the echoed pay detail. The JSON ends at the first "} ",
            // and one is added back to keep the closing brace.
            JsonElement result = JsonDocument.Parse(replies[0].Substring(0, replies[0].IndexOf("} ") + 1)).RootElement;
            Assert.Equal("unpaid", result.GetProperty("PaymentResult").GetString());
            Assert.Equal("app.id", result.GetProperty("AppID").GetString());
            Assert.EndsWith(" " + PayDetail, replies[0]);
        }

        [Fact]
        public void OpenApiRequestsAreAnsweredThroughTheirEvent()
        {
            Assert.True(plugin.GetServiceCountryAvailability("app.id", "US", "check", BillingRequestServerType.Prd));
            Assert.True(plugin.GetProductsList("app.id", "US", 20, 1, "check", BillingRequestServerType.Dev));
            Assert.True(plugin.GetPurchaseList("app.id", "user", "US", 1, "check", BillingRequestServerType.Dev));
            Assert.True(plugin.VerifyInvoice("app.id", "user", "inv-1", "US", BillingRequestServerType.Dev));
            Assert.True(plugin.ApplyInvoice("app.id", "user", "inv-1", "US", BillingRequestServerType.Dev));
            Assert.True(plugin.CancelSubscription("app.id", "user", "inv-1", "US", BillingRequestServerType.Dev));
#pragma warning disable CS0618
            Assert.True(plugin.IsServiceAvailable(BillingRequestServerType.Dummy));
#pragma warning restore CS0618

            // One reply per call, in call order, each naming its API; IsServiceAvailable answers
            // as "serviceAvailable".
            Assert.Equal(new[] { "serviceAvailability", "getProductsList", "getUserPurchaseList", "verifyInvoice",
                "applyInvoice", "postCancelSubscription", "serviceAvailable" },
                replies.ConvertAll(reply => JsonDocument.Parse(reply).RootElement.GetProperty("API").GetString()));
            Assert.Equal("US", Reply(0).GetProperty("Request").GetProperty("CountryCodes").GetString());
            // A purchase list for a user with no purchases comes back as an empty array, not null.
            Assert.Equal(0, Reply(2).GetProperty("PurchaseList").GetArrayLength());
            JsonElement cancel = Reply(5).GetProperty("Request");
            Assert.Equal(("user", "inv-1"), (cancel.GetProperty("CustomID").GetString(), cancel.GetProperty("InvoiceID").GetString()));
            // serviceAvailable sends no request body, so Request is a JSON null.
            Assert.Equal(JsonValueKind.Null, Reply(6).GetProperty("Request").ValueKind);
        }

        [Fact]
        public void RequestBodiesSendNumbersAsStringsAndTheFixedItemType()
        {
            plugin.GetProductsList("app.id", "US", 20, 3, "check", BillingRequestServerType.Dev);
            plugin.GetPurchaseList("app.id", "user", "US", 2, "check", BillingRequestServerType.Dev);

            JsonElement products = Reply(0).GetProperty("Request"), purchases = Reply(1).GetProperty("Request");
            // Numbers go out as strings: page size 20 and page number 3 become "20" and "3".
            Assert.Equal(("20", "3"), (products.GetProperty("PageSize").GetString(), products.GetProperty("PageNumber").GetString()));
            // ItemType is always "2", whatever arguments the purchase list request gets.
            Assert.Equal(("2", "2"), (purchases.GetProperty("PageNumber").GetString(), purchases.GetProperty("ItemType").GetString()));
        }

        [Fact]
        public void PaymentSendsServerTypeNameWhileOpenApiSendsItsNumber()
        {
            plugin.BuyItem("app.id", BillingRequestServerType.Dummy, PayDetail);
            plugin.IsServiceAvailable(BillingRequestServerType.Dummy);

            // The same server type goes out two ways: payments send the upper-case name, Open API
            // calls send the number, 10008 for Dummy.
            Assert.Contains("\"ServerType\":\"DUMMY\"", replies[0]);
            Assert.Equal(10008, Reply(1).GetProperty("ServerType").GetInt32());
        }

#pragma warning disable CS0618
        [Fact]
        public void BillingScreensAnswerWithTheirNames()
        {
            Assert.True(plugin.ShowPaymentInfo());
            Assert.True(plugin.ShowRegisterCreditCard());
            Assert.True(plugin.ShowRegisterPromotionalCode());
            Assert.True(plugin.ShowPurchaseHistory("history.app", BillingRequestPurchaseHistoryType.Subscription));

            // Only the purchase history screen carries a detail; Subscription is sent as
            // HistoryDetail "1".
            Assert.Equal(new[] { "PaymentInfo ", "RegisterCreditCard ", "RegisterPromotionalCode ",
                "PurchasesHistory {\"HistoryApp\":\"history.app\",\"HistoryDetail\":\"1\"}" }, replies);
        }
#pragma warning restore CS0618

        [Fact]
        public void ReplyGoesToTheRequestingPluginEvenWithNoHandler()
        {
            // Nothing is attached to this plugin, so its calls must succeed while the shared
            // plugin's handlers stay silent.
            var silent = new BillingPlugin();

            Assert.True(silent.BuyItem("app.id", BillingRequestServerType.Dev, PayDetail));
            Assert.True(silent.GetProductsList("app.id", "US", 20, 1, "check", BillingRequestServerType.Dev));
            Assert.Empty(replies);
        }
    }
}
