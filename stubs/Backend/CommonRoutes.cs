// Stand-in routes of the backend: tenant and translation settings, notifications, language, warehouses. Not the real service.
using System.Net;
using Newtonsoft.Json;
using PrineVia.Core;
using PrineVia.Global;

namespace Backend;

public static class CommonRoutes
{
    /// <summary>Dashboard badge counts per permission name of the app ("stock_picklist", ...).</summary>
    public static readonly Dictionary<string, Func<Store, int>> Counters = new()
    {
        ["stock_picklist"] = s => s.Picklists.Count(p => !p.Closed),
        ["goods_receipt"] = s => s.PurchaseDocuments.Count(d => !d.Closed),
        ["stock_counting"] = s => s.CountingLists.Count(c => !c.Closed),
    };

    public static void Map(WebApplication app)
    {
        app.MapGet("configuration/settings/search/findAllByIdentificationAndApplicationName", Tenants);
        app.MapGet("configuration/settings/search/findAllByIdentificationAndApplicationNameAndTenantName", Translations);

        app.Post<NotificationQuery, NotificationResponse>(NotificationQuery.Route, (q, s) => new()
        {
            Value = new()
            {
                Notifications = (q.Subscriptions ?? "").Split('|').Where(Counters.ContainsKey).Select(p => $"{p}|{Counters[p](s)}").ToList()
            }
        });

        app.Post<ProfileLanguageGetQuery, SingleResponse<ProfileLanguageDto>>(ProfileLanguageGetQuery.Route, (q, s) =>
            s.Users.Find(u => u.AccountId == q.AccountId) is { } user
                ? new() { Value = new() { Language = user.Language } }
                : new() { ResponseStatus = HttpStatusCode.NotFound, ResponseMessage = $"no account {q.AccountId}" });

        app.Post<WarehouseQuery, WarehouseResponse>(WarehouseQuery.Route, (q, s) => new()
        {
            Values = s.Warehouses.Where(w => q.ShowInactive || !w.Inactive).Select(w => new WarehouseDto
            {
                WhsCode = w.WhsCode, WhsName = w.WhsName, HasBinLocation = w.Bins.Count > 0 ? "Y" : "N", IsDefault = w.IsDefault ? "Y" : "N"
            }).ToList()
        });
    }

    private static object Settings(IEnumerable<(string Identification, string Tenant, object Value, int Id)> rows, string application) =>
        new
        {
            _embedded = new
            {
                settings = rows.Select(r => new
                {
                    applicationName = application, identification = r.Identification, tenantName = r.Tenant,
                    applicationSettings = r.Value as string ?? JsonConvert.SerializeObject(r.Value), id = r.Id
                }).ToArray()
            }
        };

    private static async Task Tenants(HttpContext ctx)
    {
        if (await BackendHost.Authorize(ctx) == null)
            return;
        var store = ctx.RequestServices.GetRequiredService<Store>();
        string name = ctx.Request.Query["name"], id = ctx.Request.Query["identification"];
        List<(string, string, object, int)> rows;
        lock (store)
            rows = store.Tenants.Where(t => t.UserId == id && name == "MobileLogistics").Select(t =>
            {
                var c = JsonConvert.DeserializeObject<UserConfigurationDto>(JsonConvert.SerializeObject(t.Config));
                c.Access = Rijndael.Encrypt(t.SapPassword ?? "", DateTimeExtensions.Sequence(TimeSpan.Zero));
                return (id, c.Name, (object)c, c.TenantId);
            }).ToList();
        await BackendHost.Json(ctx, Settings(rows, name));
    }

    private static Task Translations(HttpContext ctx)
    {
        var store = ctx.RequestServices.GetRequiredService<Store>();
        string name = ctx.Request.Query["name"], tenant = ctx.Request.Query["tenant"], id = ctx.Request.Query["identification"];
        var language = tenant?.Length > 3 && Enum.TryParse<UiLanguages>(tenant[3..], true, out var l) ? l : (UiLanguages?)null;
        lock (store)
            return BackendHost.Json(ctx, Settings(store.Translations
                .Where(t => name == "MobileLogisticsLang" && t.Language == language && t.Key.ToString() == id)
                .Select(t => (id, tenant, (object)t.Text, t.Key)), name));
    }
}
