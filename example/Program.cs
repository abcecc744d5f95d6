// An app on the TV using the four libraries, here against the stand-ins.
using System;
using System.Runtime.InteropServices;
using Tizen.TV;
using Tizen.TV.Application.Window;
using Tizen.TV.Service.Billing;
using Tizen.TV.Service.Sso;
using TvEnvironment = Tizen.TV.Environment;

Console.WriteLine($"API version: {TvEnvironment.TizenApiVersion}, 3.0.0 compatible: {TvEnvironment.IsCompatibleApiVersion("3.0.0")}");
Console.WriteLine($"SmartHub: country {TvEnvironment.SmartHubConfig.Country}, server {TvEnvironment.SmartHubConfig.Server}");
Console.WriteLine($"Key name of KeyOK: {KeyCode.Instance().GetKeyName(KeyCode.KeyOK)}");

Wind wind = Wind.Instance(WindType.Edje);
wind.AddVisibilityChangeCallback((data, visibility) => Console.WriteLine($"Wind visibility: {visibility}"), IntPtr.Zero);
Console.WriteLine($"Wind title and geometry set: {wind.SetWindTitle("Example") && wind.SetWindGeometry(0, 0, 1280, 720)}");
wind.ShowWind();
wind.HideWind();
wind.DestroyWind();

Wintok toast = Wintok.Instance();
Console.WriteLine($"Toast shown: {toast.SetWintokText("Hello from the example") && toast.ShowWintok()}");
toast.DestroyWintok();

VirtualScreenLinker screens = VirtualScreenLinker.Instance();
// The geometry call takes a raw pointer, so the rect is first marshalled into unmanaged memory
// sized for VirtualScreenRect.
IntPtr rect = Marshal.AllocHGlobal(Marshal.SizeOf<VirtualScreenRect>());
Marshal.StructureToPtr(new VirtualScreenRect { x = 0, y = 0, width = 1920, height = 1080 }, rect, false);
screens.SetVirtualScreenGeometry("full", 1, rect);
// Freed as soon as SetVirtualScreenGeometry returns, so the pointer must not be used after this
// line.
Marshal.FreeHGlobal(rect);
// Set before RequestVirtualScreenStateChange, so the callback is in place when the change to
// "full" is reported.
screens.SetVirtualScreenStateChangeCallback((previous, current, result, data) =>
    Console.WriteLine($"Virtual screen state: {previous} -> {current} ({result})"), IntPtr.Zero);
Console.WriteLine($"Virtual screen 1 enabled: {screens.EnableVirtualScreen(1)}");
screens.RequestVirtualScreenStateChange("full");

var billing = new BillingPlugin();
// Billing replies come back only through these events, so the handlers are attached before any
// request is made.
billing.RequestAPIEventHandler += (sender, e) => Console.WriteLine($"Billing product list: {e.Result}");
billing.BuyItemEventHandler += (sender, e) => Console.WriteLine($"Billing purchase: {e.Result}");
billing.GetProductsList("example.app", "GB", 10, 1, "check", BillingRequestServerType.Dev);
billing.BuyItem("example.app", BillingRequestServerType.Dev, "{\"ItemID\":\"movie-1\"}");

Sso.RequestAccountSwitch("viewer@example.com", null, IntPtr.Zero, "password");
// The LoginInfo fields are read after the account switch above, so they describe the switched
// account.
Sso.GetLoginInfo(out Sso.LoginInfo login);
Console.WriteLine($"SSO login: {login.LoginId}, GUID {login.GUID}, UID {login.Uid}");
Sso.RequestAccessToken("example.app", "secret", (data, result, token) => Console.WriteLine($"SSO access token: {token} (result {result})"), IntPtr.Zero);
