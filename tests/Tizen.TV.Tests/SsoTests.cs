using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Tizen.TV.Service.Sso;
using Xunit;

namespace TizenTvTests
{
    /// <summary>
    /// Sso is static, so login state and mappings outlive each test. Tests that need a user log in
    /// first; others log out with sso_stub_logout.
    /// </summary>
    public class SsoTests
    {
        [DllImport("/usr/lib64/libsso_api.so")] private static extern void sso_stub_logout();

        private const string Partner = "http://developer.quavilor.com/privilege/sso.partner";
        private const string Alice = "alice@example.com";
        private readonly List<string> replies = new List<string>();
        /// <summary>
        /// One delegate kept in a field is shared by several requests and stays referenced for the
        /// whole test. Its replies read "data result response".
        /// </summary>
        private readonly Sso.RequestAccessTokenCallback record;

        public SsoTests()
        {
            record = (data, result, response) => replies.Add($"{data} {result} {response}");
        }

        private void LogInAsAlice()
        {
            // The assert runs inside the callback, so a failed switch fails the test from there.
            Sso.RequestAccountSwitch(Alice, (data, result, response) => Assert.Equal(0, result), IntPtr.Zero, "secret");
        }

        /// <summary>
        /// Settings keys are files under VCONF_DIR, named by their key path.
        /// </summary>
        private static string VconfFile(string key) => Path.Combine(System.Environment.GetEnvironmentVariable("VCONF_DIR"), key);

        [Fact]
        public void LoginInformationDerivesFromTheAccount()
        {
            LogInAsAlice();

            Assert.Equal(0, Sso.GetLoginInfo(out Sso.LoginInfo info));
            Assert.Equal(Alice, info.LoginId);
            // The GUID and UID in LoginInfo must match what the single getters return.
            Assert.Equal(info.GUID, Sso.GetGuid());
            Assert.Equal(info.Uid, Sso.GetLoginUid());
            Assert.Equal((int)Sso.LoginState.On, Sso.GetLoginStatus());
            Assert.Contains("\"login_id\":\"" + Alice + "\"", Sso.GetLoginJsonInfo());
            Assert.True(Sso.GetAccountNumber() >= 1);
            // With a user logged in, neither the enforce-login nor the temporary-logout condition
            // holds.
            Assert.False(Sso.CheckEnforceLoginCondition());
            Assert.False(Sso.CheckTemporaryLogoutCondition());
            Assert.Equal("account.ui", Sso.GetAccountUIApplicationPackageID());
            Assert.Equal("US", Sso.GetCountryDefaultData());
        }

        [Fact]
        public void AccountPagesAnswerWithSuccess()
        {
            LogInAsAlice();
            var results = new List<int>();
            Sso.ShowCallback shown = (data, result, state) => results.Add(result);

            Assert.Equal(0, Sso.ShowAccountView("caller", shown));
            Assert.Equal(0, Sso.ShowCreateAccountView("caller", shown));
            Assert.Equal(0, Sso.ShowRegisterVoiceIDView("caller", shown));
            Assert.Equal(0, Sso.ShowAccountTncView("caller", shown));
            // A null callback still returns 0 and adds no result, so only four results are
            // recorded.
            Assert.Equal(0, Sso.ShowAccountView("caller", null));

            Assert.Equal(new[] { 0, 0, 0, 0 }, results);
        }

        [Fact]
        public void TokensAndCodesComeBackWithTheUserData()
        {
            LogInAsAlice();

            Assert.Equal(0, Sso.RequestAccessToken("app", "secret", record, (IntPtr)1));
            Assert.Equal(0, Sso.RequestSignatureAccessToken("app", "scope", record, (IntPtr)2));
            Assert.Equal(0, Sso.RequestAuthcode("app", "scope", (data, result, code) => record(data, result, code), (IntPtr)3));
            Assert.Equal(0, Sso.RequestUserAuthcode("app", "scope", (data, result, code) => record(data, result, code), (IntPtr)4));
            Assert.Equal(0, Sso.RequestDeviceAuthcode("app", "scope", (data, result, code) => record(data, result, code), (IntPtr)5));

            // Only the text up to the first '-' is compared: each kind of token or code has its
            // own prefix, and the rest varies. The data pointers 1 to 5 come back unchanged.
            Assert.Equal(new[] { "1 0 AT-", "2 0 ST-", "3 0 AC-", "4 0 UAC-", "5 0 DAC-" }, replies.ConvertAll(r => r.Substring(0, r.IndexOf('-') + 1)));
            // The signature token in the reply equals what GetSignatureAccessToken returns
            // afterwards.
            Assert.Equal("2 0 " + Sso.GetSignatureAccessToken("app"), replies[1]);
        }

        [Fact]
        public void PartnerMappingsAreKeptPerAppAndPartner()
        {
            var results = new List<int>();

            Sso.AddCpAccountMappingInfo("app", "partner", "p-1", (data, result) => results.Add(result), IntPtr.Zero);
            Sso.GetCpAccountMappingList("app", "partner", (data, result, list) => replies.Add(list), IntPtr.Zero);
            Sso.GetCpAccountMappingList("app", "other", (data, result, list) => replies.Add(list), IntPtr.Zero);
            Sso.RemoveCpAccountMappingInfo("app", "partner", "p-1", (data, result) => results.Add(result), IntPtr.Zero);
            Sso.RemoveCpAccountMappingInfo("app", "partner", "p-1", (data, result) => results.Add(result), IntPtr.Zero);
            Sso.GetCpAccountMappingList("app", "partner", (data, result, list) => replies.Add(list), IntPtr.Zero);

            // Removing the same mapping a second time fails with -1; a list for another partner of
            // the same app stays empty.
            Assert.Equal(new[] { 0, 0, -1 }, results);
            Assert.Equal(new[] { "[\"p-1\"]", "[]", "[]" }, replies);
        }

        [Fact]
        public void AccountsAreListedAndSwitched()
        {
            LogInAsAlice();
            string aliceGuid = Sso.GetGuid();
            Sso.RequestAccountSwitchCallback switched = (data, result, response) => replies.Add($"{data} {result}");

            Assert.Equal(0, Sso.RequestAccountSwitch("bob@example.com", switched, (IntPtr)1));
            // Index 5 of the quote-split JSON is taken as the login id, so this depends on the
            // order of the fields before it.
            Assert.Equal("bob@example.com", Sso.GetLoginJsonInfo().Split('"')[5]);
            Assert.Equal(0, Sso.RequestAccountSwitchByGuid(aliceGuid, switched, (IntPtr)2));
            Assert.Equal(aliceGuid, Sso.GetGuid());
            Assert.Equal(0, Sso.RequestAccountSwitchWithUsertoken("carol@example.com", switched, (IntPtr)3, "user-token"));
            Sso.RequestAccountList((data, result, list) => replies.Add(list), IntPtr.Zero);
            Sso.ReqMyAcctAppJson((data, result, json) => replies.Add(json), IntPtr.Zero);
            Sso.GetUserJsonInfo((data, result, json) => replies.Add(json), IntPtr.Zero);

            // The first three replies are the switch callbacks, as data and result, in call order.
            Assert.Equal(new[] { "1 0", "2 0", "3 0" }, replies.GetRange(0, 3));
            Assert.Contains("\"login_id\":\"bob@example.com\"", replies[3]);
            Assert.Contains("carol@example.com", replies[4]);
            Assert.Contains("carol@example.com", replies[5]);
        }

        [Fact]
        public void PasswordsAndVerificationsAreForTheLoggedInAccount()
        {
            LogInAsAlice();
            Sso.RequestVerifyPasswordCallback verified = (data, result, response) => replies.Add("verify " + result);
            Sso.RequestAccountVerificationCallback account = (data, result, response) => replies.Add("account " + result);

            Sso.RequestVerifyPassword("secret", verified, IntPtr.Zero);
            Sso.RequestVerifyPassword("wrong", verified, IntPtr.Zero);
            Sso.RequestResetPassword(Alice, (data, result, response) => replies.Add("reset " + result), IntPtr.Zero);
            Sso.RequestAccountVerification("caller", account, IntPtr.Zero);
            Sso.RequestAccountVerification(Alice, account, IntPtr.Zero, Sso.VERIFYMethod.PINVerify);
            Sso.RequestAccountSetupPin(Alice, (data, result, response) => replies.Add("pin " + result), IntPtr.Zero);
            Sso.SetPassFw(Alice, "renewed", (data, result, response) => replies.Add("passfw " + result), IntPtr.Zero);
            Sso.RequestVerifyPassword("renewed", verified, IntPtr.Zero);

            // A wrong password gives -1, and after SetPassFw only the new password verifies.
            Assert.Equal(new[] { "verify 0", "verify -1", "reset 0", "account 0", "account 0", "pin 0", "passfw 0", "verify 0" }, replies);
        }

        [Fact]
        public void VerificationWithMethodNeedsACallback()
        {
            // Once a verification method is given, a null callback is rejected up front;
            // ShowAccountView accepts null.
            Assert.Throws<ArgumentException>(() => Sso.RequestAccountVerification(Alice, null, IntPtr.Zero, Sso.VERIFYMethod.PINVerify));
        }

        [Fact]
        public void RequestsWhileLoggedOutGetANonZeroResult()
        {
            sso_stub_logout();

            Sso.RequestAccessToken("app", "secret", record, (IntPtr)7);

            // While logged out the callback still fires, with result -1 and an empty response,
            // hence the trailing space.
            Assert.Equal(new[] { "7 -1 " }, replies);
            Assert.True(Sso.CheckEnforceLoginCondition());
        }

        [Fact]
        public void SsoNeedsItsPrivileges()
        {
            // GetGuid needs the partner privilege and GetLoginJsonInfo the platform one; either
            // missing gives MethodAccessException.
            TestSettings.WithoutPrivilege(Partner, () => Assert.Throws<MethodAccessException>(() => Sso.GetGuid()));
            TestSettings.WithoutPrivilege("http://developer.quavilor.com/privilege/sso.platform",
                () => Assert.Throws<MethodAccessException>(() => Sso.GetLoginJsonInfo()));
        }

        [Fact]
        public void LoginChangeReachesTheSubscribedCallback()
        {
            sso_stub_logout();
            // Logged out first, so the login below is a change. The last logout comes after
            // unsubscribing, so only one entry is expected.
            Assert.Equal(0, Sso.SubscribeLoginState((data, result, state, account, icon) => replies.Add($"{data} {state} {account}"), (IntPtr)4));

            LogInAsAlice();
            Assert.Equal(0, Sso.UnsubscribeLoginState());
            sso_stub_logout();

            Assert.Equal(new[] { "4 On " + Alice }, replies);
        }

        [Fact]
        public void MultiCallbacksAreKeptOnceEach()
        {
            Sso.LoginStateMultiCallback callback = (data, state) => { };

            // Subscriptions are per delegate instance: an unknown one cannot be unsubscribed, and
            // the same one cannot be subscribed twice.
            Assert.Equal((int)Sso.Result.Fail, Sso.UnsubscribeLoginStateWithMultiCallback(callback));
            Assert.Equal(0, Sso.SubscribeLoginStateWithMultiCallback(callback, IntPtr.Zero));
            Assert.Equal((int)Sso.Result.Fail, Sso.SubscribeLoginStateWithMultiCallback(callback, IntPtr.Zero));
            Assert.Equal(0, Sso.UnsubscribeLoginStateWithMultiCallback(callback));
        }

        [Fact]
        public void LoginStatusChangeReachesEveryMultiCallback()
        {
            LogInAsAlice();
            var states = new Dictionary<IntPtr, Sso.LoginState>();
            // Two delegates with the same body are two subscriptions, told apart by their data.
            // Notifications may come from another thread, hence the lock and WaitFor.
            Sso.LoginStateMultiCallback first = (data, state) => { lock (states) states[data] = state; };
            Sso.LoginStateMultiCallback second = (data, state) => { lock (states) states[data] = state; };
            Sso.SubscribeLoginStateWithMultiCallback(first, (IntPtr)1);
            Sso.SubscribeLoginStateWithMultiCallback(second, (IntPtr)2);

            sso_stub_logout();
            bool reached = TestSettings.WaitFor(() => { lock (states) return states.Count == 2; });
            // Unsubscribed before asserting, so a failure leaves no callback behind for later
            // tests.
            Sso.UnsubscribeLoginStateWithMultiCallback(first);
            Sso.UnsubscribeLoginStateWithMultiCallback(second);

            Assert.True(reached);
            // Logging out writes "0" to the login_status key.
            Assert.Equal("0", File.ReadAllText(VconfFile("db/sso/login_status")));
            Assert.Equal(new[] { Sso.LoginState.Off, Sso.LoginState.Off }, new[] { states[(IntPtr)1], states[(IntPtr)2] });
        }

        [Fact]
        public void RelaunchKeyCallbackFiresUntilIgnored()
        {
            int calls = 0;
            Tizen.TV.System.Vconf.VconfCallBack relaunched = (node, data) => Interlocked.Increment(ref calls);
            string key = VconfFile("memory/sso/relaunch_status");

            Assert.Equal(0, Sso.NotifySSORelaunchKeyChanged(relaunched));
            File.WriteAllText(key, "1");
            Assert.True(TestSettings.WaitFor(() => calls > 0));
            // Gives notifications from the first write time to arrive before the count is reset.
            Thread.Sleep(200);
            Assert.Equal(0, Sso.IgnoreSSORelaunchKeyChanged(relaunched));
            Interlocked.Exchange(ref calls, 0);
            File.WriteAllText(key, "0");
            // Nothing may arrive within 500 ms after ignoring; the result depends on this timing.
            Thread.Sleep(500);

            Assert.Equal(0, calls);
        }
    }
}
