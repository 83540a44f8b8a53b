using System.Text.Json;
using System.Text.RegularExpressions;
using LicenseActivationManager.Infrastructure.Persistance;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LicenseActivationManager.Tests;

/// <summary>
/// The program started through its own Main and Startup, on a database file of its own.
/// </summary>
public class AppFactory(string licensingApiBaseUrl = "http://127.0.0.1:9") : WebApplicationFactory<Web.Program>
{
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"lam-tests-{Guid.NewGuid():N}.db");

    /// <summary>
    /// No host builder of the factory's own, so the host is the one Program.Main builds.
    /// </summary>
    protected override IHostBuilder? CreateHostBuilder() => null;

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("LicensingApi:BaseUrl", licensingApiBaseUrl);
        builder.ConfigureTestServices(services =>
        {
            services.AddDbContext<ApplicationDbContext>(options => options.UseSqlite($"Data Source={_databasePath}"));
            services.AddSingleton<IStartupFilter, LoopbackClientStartupFilter>();
        });
    }

    /// <summary>
    /// The test server's requests come from no address; a browser's come from this machine.
    /// </summary>
    private class LoopbackClientStartupFilter : IStartupFilter
    {
        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
        {
            app.Use((context, nextMiddleware) =>
            {
                context.Connection.RemoteIpAddress ??= IPAddress.Loopback;
                return nextMiddleware(context);
            });
            next(app);
        };
    }

    public T InScope<T>(Func<IServiceProvider, T> action)
    {
        using var scope = Services.CreateScope();
        return action(scope.ServiceProvider);
    }

    public HttpClient CreateBrowser() => CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    /// <summary>
    /// Posts the login form as a browser does, with the form's anti-forgery token.
    /// </summary>
    public static async Task<HttpResponseMessage> LoginAsync(HttpClient client, string? username, string? password)
    {
        var page = await client.GetStringAsync("/AdminPanel/Authentication/Login");
        var token = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        return await client.PostAsync("/AdminPanel/Authentication/Login",
            Form(("Username", username), ("Password", password), ("__RequestVerificationToken", token)));
    }

    public async Task<HttpClient> CreateAdminAsync()
    {
        var client = CreateBrowser();
        Assert.Equal(HttpStatusCode.Redirect, (await LoginAsync(client, "admin", "admin")).StatusCode);
        return client;
    }

    public static FormUrlEncodedContent Form(params (string Name, string? Value)[] fields) =>
        new(fields.Select(x => new KeyValuePair<string, string>(x.Name, x.Value ?? string.Empty)));

    /// <summary>
    /// A DataTables server-side request for the given columns, as the admin tables send it; extra
    /// fields add to or replace its defaults.
    /// </summary>
    public static FormUrlEncodedContent TableRequest(string[] columns, params (string Name, string? Value)[] extra)
    {
        var fields = new Dictionary<string, string?> { ["draw"] = "1", ["start"] = "0", ["length"] = "10", ["search[value]"] = "" };
        for (var i = 0; i < columns.Length; i++)
        {
            fields[$"columns[{i}][data]"] = columns[i];
            fields[$"columns[{i}][searchable]"] = "true";
            fields[$"columns[{i}][orderable]"] = "true";
            fields[$"columns[{i}][search][value]"] = "";
        }
        foreach (var (name, value) in extra)
        {
            fields[name] = value;
        }
        return Form([.. fields.Select(x => (x.Key, x.Value))]);
    }

    /// <summary>
    /// Posts a table request to a Load action and answers the rows and the search panes' options.
    /// </summary>
    public static async Task<JsonElement> LoadTableAsync(HttpClient client, string url, string[] columns, params (string Name, string? Value)[] extra)
    {
        var response = await client.PostAsync(url, TableRequest(columns, extra));
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    public static async Task<HttpResponseMessage> PostFormAsync(HttpClient client, string url, params (string Name, string? Value)[] fields) =>
        await client.PostAsync(url, Form(fields));

    /// <summary>
    /// The message of a FrontendFormResponse: its general message, or its first property error.
    /// </summary>
    public static async Task<string> FormErrorAsync(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        var body = await response.Content.ReadFromJsonAsync<JsonElement>();
        return body.GetProperty("message").GetString()
            ?? $"{body.GetProperty("validationErrors")[0].GetProperty("key")}: {body.GetProperty("validationErrors")[0].GetProperty("value")}";
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        File.Delete(_databasePath);
    }
}
