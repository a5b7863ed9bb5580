/*
 * Tests the HTTP helpers against an in-process HTTP listener on loopback. LocalServer records each
 * request it receives and answers with JSON from a callback. ExchangeRateTests point
 * Misc.ExchangeRatesHost at that server for one call each, then check which days are requested and
 * how per-unit rates come out. MessageCallTests send a command and a query through Call, then
 * check the method, route, bearer header, serialized body and how a server error surfaces.
 */
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Flurl.Http;
using PrineVia.Core;
using PrineVia.Global;
using Xunit;

namespace PrineVia.Tests;

/// <summary>
/// The Requests list is written from the background accept loop and read by the test thread. Writes
/// happen under a lock on the list.
/// </summary>
internal sealed class LocalServer : IDisposable
{
    private readonly HttpListener _listener = new();
    public readonly List<(string Method, string Path, string Auth, string Body)> Requests = new();
    public readonly string Url;

    public LocalServer(Func<HttpListenerRequest, string> answer)
    {
        // Binding to port 0 makes the OS choose a free port. The probe is stopped so that
        // HttpListener can claim that same port, which makes the URL known before the listener
        // starts.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
        probe.Stop();
        _listener.Prefixes.Add(Url + "/");
        _listener.Start();
        // The loop runs until GetContextAsync throws, which happens once Dispose closes the
        // listener. The empty catch then ends the task.
        _ = Task.Run(async () =>
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); } catch { return; }
                var req = ctx.Request;
                // The request is logged before the callback answers, so tests can later read its
                // path with query, Authorization header and body.
                lock (Requests) Requests.Add((req.HttpMethod, req.Url.PathAndQuery, req.Headers["Authorization"], new StreamReader(req.InputStream).ReadToEnd()));
                var json = answer(req);
                // A null answer produces status 500 with a "{}" body. Call_ServerError_Throws
                // relies on this.
                ctx.Response.StatusCode = json == null ? 500 : 200;
                ctx.Response.OutputStream.Write(Encoding.UTF8.GetBytes(json ?? "{}"));
                ctx.Response.Close();
            }
        });
    }

    public void Dispose() => _listener.Close();
}

public class ExchangeRateTests
{
    /// <summary>
    /// Forces invariant culture and swaps the host only for this call. The finally block restores
    /// the host even when the call throws. The fixed date yields the d=20240315 query.
    /// </summary>
    private static async Task<List<ExchangeRateDto>> Fetch(LocalServer server, string codes = "EUR;USD")
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var host = Misc.ExchangeRatesHost;
        Misc.ExchangeRatesHost = server.Url;
        try { return await Misc.GetExchanceRates(new DateTime(2024, 3, 15), codes); }
        finally { Misc.ExchangeRatesHost = host; }
    }

    [Fact]
    public async Task GetExchanceRates_ConvertsPerUnitForWantedCodes()
    {
        // Rates are quoted per currencyValue unit. Lowercase "eur" still matches EUR, and GBP is
        // dropped because it was not requested.
        using var server = new LocalServer(_ => """
            [{"id":"1","rate":"0.9512","currencyCode":"eur","currencyValue":"1 EUR"},
             {"id":"2","rate":"0.589","currencyCode":"JPY","currencyValue":"100 JPY"},
             {"id":"3","rate":"1.1","currencyCode":"GBP","currencyValue":"1 GBP"}]
            """);
        var rates = await Fetch(server, "EUR;JPY");
        Assert.Equal("GET /daily?d=20240315", string.Join(",", server.Requests.Select(r => $"{r.Method} {r.Path}")));
        // JPY 0.589 per 100 units becomes 0.00589 per unit. Every result uses CHF as its base.
        Assert.Equal(new[] { ("CHF", "EUR", 0.9512), ("CHF", "JPY", 0.00589) }, rates.Select(r => (r.Base, r.Market, Math.Round(r.Value, 6))));
    }

    [Theory]
    [InlineData(2, "20240315,20240314,20240313", 1)]
    [InlineData(99, "20240315,20240314,20240313,20240312,20240311,20240310,20240309,20240308,20240307,20240306,20240305", 0)]
    public async Task GetExchanceRates_StepsBackOverEmptyDaysUpToTen(int emptyDays, string requestedDays, int rateCount)
    {
        int calls = 0;
        // The first emptyDays responses are empty arrays. With 2, March 15 and 14 are empty, so 13
        // yields one rate. With 99, requests stop after the given day plus ten earlier days and
        // return nothing.
        using var server = new LocalServer(_ => ++calls > emptyDays ? """[{"id":"1","rate":"1.05","currencyCode":"USD","currencyValue":"1 USD"}]""" : "[]");
        var rates = await Fetch(server);
        Assert.Equal(requestedDays, string.Join(",", server.Requests.Select(r => r.Path.Replace("/daily?d=", ""))));
        Assert.Equal(rateCount, rates.Count);
    }
}

public class MessageCallTests
{
    [Fact]
    public async Task Call_PostsMessageJsonWithBearerToRoute()
    {
        using var server = new LocalServer(_ => """{"ResponseStatus":400,"ResponseMessage":"done"}""");
        var msg = PicklistLineCountCommand.Create("I-1", 2.5, PickMode.Update, posNumber: 3, docEntry: 77, binLocation: 5);
        msg.UserCode = "u1";
        var res = await msg.Call<ResponseBase>(server.Url, "tok");
        // ResponseStatus 400 comes from the body and maps to BadRequest, even though the HTTP
        // status was 200.
        Assert.Equal((HttpStatusCode.BadRequest, "done"), (res.ResponseStatus, res.ResponseMessage));
        var req = Assert.Single(server.Requests);
        Assert.Equal(("POST", "/" + PicklistLineCountCommand.Route, "Bearer tok"), (req.Method, req.Path, req.Auth));
        var body = JsonDocument.Parse(req.Body).RootElement;
        // PickMode.Update serializes as 2. SapObjectType 17 and the -1 entries are values the
        // command fills in itself, since Create did not receive them.
        Assert.Equal("I-1 2.5 2 3 77 17 5 -1 -1 u1",
            string.Join(" ", new[] { "ItemCode", "Quantity", "PickMode", "PosNumber", "DocEntry", "SapObjectType", "BinLocation", "DraftDocEntry", "PicklistEntry", "UserCode" }.Select(f => body.GetProperty(f).ToString())));
    }

    [Fact]
    public async Task Call_ServerError_Throws()
    {
        using var server = new LocalServer(_ => null);
        // A 500 reply surfaces as FlurlHttpException rather than as a response object.
        var ex = await Assert.ThrowsAsync<FlurlHttpException>(() => WarehouseQuery.Create(true).Call<WarehouseResponse>(server.Url, "tok"));
        Assert.Equal(500, ex.StatusCode);
        Assert.Equal("/" + WarehouseQuery.Route, Assert.Single(server.Requests).Path);
    }
}
