/*
 * Adds JSON helpers over the hosted program's HTTP API. The typed SendAsync fails the test on a
 * non-success status, quoting method, url, status and body, and returns the deserialized body. The
 * untyped one hands back the raw response so tests can check error statuses.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Zalvotia.Ics.Production.Tests;

/// <summary>
/// Hosts the program over a new SQLite file; extra settings (projects, pedestals) come from the test.
/// </summary>
public class ProductionApiFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// Pooling=False makes SQLite connections really close, so the file can be deleted on dispose.
    /// </summary>
    private readonly string _database = Path.Combine(Path.GetTempPath(), $"production-{Guid.NewGuid()}.db");

    public Dictionary<string, string> Settings { get; } = new();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Default", $"Data Source={_database};Pooling=False");
        // Settings are copied only when the host is built, so entries added after that have no
        // effect.
        foreach (var (key, value) in Settings)
        {
            builder.UseSetting(key, value);
        }
    }

    public async Task<T> SendAsync<T>(HttpMethod method, string url, object body = null)
    {
        var response = await SendAsync(method, url, body);
        var text = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, $"{method} {url}: {response.StatusCode} {text}");
        // An empty body gives default, which tests read as null; the web options match camelCase
        // JSON names case-insensitively.
        return text.Length == 0 ? default : JsonSerializer.Deserialize<T>(text, JsonSerializerOptions.Web);
    }

    public Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, object body = null)
    {
        var request = new HttpRequestMessage(method, url) { Content = body == null ? null : JsonContent.Create(body) };
        return CreateClient().SendAsync(request);
    }

    public Task<T> GetAsync<T>(string url) => SendAsync<T>(HttpMethod.Get, url);

    public Task<T> PostAsync<T>(string url, object body = null) => SendAsync<T>(HttpMethod.Post, url, body);

    public Task<T> PutAsync<T>(string url, object body) => SendAsync<T>(HttpMethod.Put, url, body);

    public Task DeleteAsync(string url) => SendAsync<object>(HttpMethod.Delete, url);

    public override async ValueTask DisposeAsync()
    {
        await base.DisposeAsync();
        File.Delete(_database);
    }
}
