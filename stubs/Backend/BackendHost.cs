// Stand-in for the app's backend and sign-in host: runs on loopback for the tests and the host stand-in. Not the real service.
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Newtonsoft.Json;
using PrineVia.Core;

namespace Backend;

/// <summary>
/// Start: <c>dotnet run --project stubs/Backend -- --urls http://127.0.0.1:5080 [--Seed path] [--SignInUser login]</c>;
/// in a test: <c>await using var b = BackendHost.Start();</c> then <c>b.Url</c>, <c>b.Store</c>.
/// Feature routes: a public static class named *Routes with <c>public static void Map(WebApplication app)</c>
/// holding lines like <c>app.Post&lt;XQuery, XResponse&gt;(XQuery.Route, (q, store) =&gt; ...)</c>.
/// </summary>
public sealed class BackendHost : IAsyncDisposable
{
    public WebApplication App { get; private init; }
    public Store Store => App.Services.GetRequiredService<Store>();
    public string Url { get; private init; }

    public static void Main(string[] args) => Build(args).Run();

    public static BackendHost Start(string url = "http://127.0.0.1:0", string seedPath = null)
    {
        var app = Build(seedPath == null ? ["--urls", url] : ["--urls", url, "--Seed", seedPath]);
        app.StartAsync().GetAwaiter().GetResult();
        var bound = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        return new BackendHost { App = app, Url = bound };
    }

    public async ValueTask DisposeAsync()
    {
        await App.StopAsync();
        await App.DisposeAsync();
    }

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            builder.WebHost.UseUrls("http://127.0.0.1:5080");
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        var store = Store.Load(builder.Configuration["Seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
        store.SignInUser = builder.Configuration["SignInUser"] ?? store.SignInUser;
        builder.Services.AddSingleton(store);
        builder.Services.AddSingleton<SignIn>();

        var app = builder.Build();
        // the app writes "{authority}/protocol/..." with an empty realm, giving "//"
        app.Use((ctx, next) =>
        {
            ctx.Request.Path = new PathString(Regex.Replace(ctx.Request.Path.Value ?? "/", "/{2,}", "/"));
            return next();
        });
        app.UseRouting();
        SignIn.Map(app);
        foreach (var type in typeof(BackendHost).Assembly.GetTypes().Where(t => t.IsPublic && t.Name.EndsWith("Routes")))
            type.GetMethod("Map", BindingFlags.Public | BindingFlags.Static, [typeof(WebApplication)])?.Invoke(null, [app]);
        return app;
    }

    public static Task Json(HttpContext ctx, object value, int status = 200)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        return ctx.Response.WriteAsync(JsonConvert.SerializeObject(value));
    }

    /// <summary>The caller's user from its bearer token; null (and a 401 written) when there is none or it is not valid.</summary>
    public static async Task<User> Authorize(HttpContext ctx)
    {
        var user = ctx.RequestServices.GetRequiredService<SignIn>().UserOf(ctx);
        if (user == null)
            await Json(ctx, new ResponseBase { ResponseStatus = HttpStatusCode.Unauthorized, ResponseMessage = "missing or unknown bearer token" }, (int)HttpStatusCode.Unauthorized);
        return user;
    }
}

public static class BackendExtensions
{
    /// <summary>
    /// A message route: the body is the PrineVia.Core message (Newtonsoft), the answer the response type, whose
    /// ResponseStatus becomes the HTTP status. The handler runs under the store's lock.
    /// </summary>
    public static IEndpointConventionBuilder Post<TReq, TRes>(this WebApplication app, string route, Func<TReq, Store, TRes> handle) =>
        app.Post<TReq, TRes>(route, (req, store, _) => handle(req, store));

    /// <summary>A message route whose handler also gets the signed-in caller.</summary>
    public static IEndpointConventionBuilder Post<TReq, TRes>(this WebApplication app, string route, Func<TReq, Store, User, TRes> handle) =>
        app.MapPost(route, async ctx =>
        {
            var user = await BackendHost.Authorize(ctx);
            if (user == null)
                return;
            var store = ctx.RequestServices.GetRequiredService<Store>();
            object res;
            try
            {
                var req = JsonConvert.DeserializeObject<TReq>(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
                lock (store)
                    res = handle(req, store, user);
            }
            catch (Exception e)
            {
                res = new ResponseBase { ResponseStatus = HttpStatusCode.InternalServerError, ResponseMessage = e.Message };
            }
            await BackendHost.Json(ctx, res, res is ResponseBase rb ? (int)rb.ResponseStatus : 200);
        });

    /// <summary>A refused answer of a route.</summary>
    public static T Fail<T>(HttpStatusCode status, string message) where T : ResponseBase, new() =>
        new() { ResponseStatus = status, ResponseMessage = message };
}
