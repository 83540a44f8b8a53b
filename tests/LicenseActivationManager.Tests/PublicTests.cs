/*
 * Tests of the anonymous side of the app: licence activation through the public API, answers in
 * the request's culture, the optional About and Contact pages, and the versioned API with its
 * Swagger documents. ActivateAsync posts the key as JSON and reads every response, error or not,
 * as a JSON body. The error entries in that body carry a code, a message and, for validation
 * errors, a property name.
 */
using System.Text.Json;
using LicenseActivationManager.Client.ClientLicenseParser;
using LicenseActivationManager.Client.ClientLicenseTokens;
using LicenseActivationManager.Client.LicenseTokenValidators;

namespace LicenseActivationManager.Tests;

public class PublicTests
{
    /// <summary>
    /// Accept-Language is added only when a culture is given, so other calls send no language
    /// preference.
    /// </summary>
    private static async Task<(HttpStatusCode Status, JsonElement Body)> ActivateAsync(HttpClient client, string? key, string? culture = null)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, "/Api/Public/v1/License/ActivateLicense") { Content = JsonContent.Create(new { activationKey = key }) };
        if (culture is not null)
        {
            request.Headers.AcceptLanguage.ParseAdd(culture);
        }
        var response = await client.SendAsync(request);
        return (response.StatusCode, await response.Content.ReadFromJsonAsync<JsonElement>());
    }

    private static string ErrorCode(JsonElement body) => body.GetProperty("errors")[0].GetProperty("code").GetString()!;

    [Fact]
    public async Task Activation_by_key_answers_a_token_of_that_licence_and_refuses_other_keys()
    {
        using var factory = new AppFactory();
        var admin = await factory.CreateAdminAsync();
        var licenses = (await AppFactory.LoadTableAsync(admin, "/AdminPanel/License/Load", ["activationKey"])).GetProperty("data").EnumerateArray().ToArray();
        // Key reads the snapshot taken before any activation, so Key(0) still returns the created
        // licence's key after that licence has been activated.
        string Key(int status) => licenses.Single(x => x.GetProperty("status").GetInt32() == status).GetProperty("activationKey").GetString()!;
        var created = licenses.Single(x => x.GetProperty("status").GetInt32() == 0);
        var publicKey = (await admin.GetFromJsonAsync<JsonElement>($"/AdminPanel/Product/Update?id={created.GetProperty("product").GetProperty("id")}")).GetProperty("publicKey").GetString()!;
        var client = factory.CreateBrowser();

        var (status, body) = await ActivateAsync(client, Key(0));

        Assert.Equal(HttpStatusCode.OK, status);
        var token = new ColonSplittedClientLicenseTokenConverter().ToLicenseToken(new ClientLicenseToken(body.GetProperty("stringValue").GetString()!));
        Assert.True(new RsaSha256LicenseTokenValidator().IsValid(token, publicKey));
        var license = new JsonClientLicenseParser().Parse(token);
        // The token carries the activation key, the customer name, the caller's address as seen by
        // the test host, and the licence's single feature.
        Assert.Equal((Key(0), "John Doe", "127.0.0.1", "CRM"), (license.ActivationKey, license.Customer.Name, license.ActivatedFromIpAddress, license.Features.Single().Code));

        // Depends on the successful call above: the same key now reports already activated.
        Assert.Equal("LicenseAlreadyActivatedError", ErrorCode((await ActivateAsync(client, Key(0))).Body));
        Assert.Equal("LicenseRevokedError", ErrorCode((await ActivateAsync(client, Key(2))).Body));
        Assert.Equal("LicenseNotFoundError", ErrorCode((await ActivateAsync(client, "UNKNOWN")).Body));
        // An empty key fails request validation with 400 and names ActivationKey, unlike the
        // unknown key, which reaches the lookup.
        var empty = await ActivateAsync(client, "");
        Assert.Equal((HttpStatusCode.BadRequest, "ValidationPropertyError", "ActivationKey"), (empty.Status, ErrorCode(empty.Body), empty.Body.GetProperty("errors")[0].GetProperty("propertyName").GetString()));
    }

    [Fact]
    public async Task Errors_and_pages_answer_in_the_requests_culture()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();

        // The same not-found message in French and Simplified Chinese, chosen from Accept-Language
        // alone.
        Assert.Equal("La licence avec la clé d'activation fournie est introuvable !", (await ActivateAsync(client, "UNKNOWN", "fr")).Body.GetProperty("errors")[0].GetProperty("message").GetString());
        Assert.Equal("未找到使用所提供激活密钥的许可证！", (await ActivateAsync(client, "UNKNOWN", "zh-CN")).Body.GetProperty("errors")[0].GetProperty("message").GetString());

        var request = new HttpRequestMessage(HttpMethod.Get, "/AdminPanel/Authentication/Login");
        // The culture cookie uses the c=...|uic=... format for the formatting and UI cultures;
        // with ja-JP the login page contains the Japanese word for login.
        request.Headers.Add("Cookie", "LAMCulture=c=ja-JP|uic=ja-JP");
        // HtmlDecode undoes the encoding of non-ASCII characters in the page before the search.
        Assert.Contains("ログイン", WebUtility.HtmlDecode(await (await client.SendAsync(request)).Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task About_and_contact_pages_show_only_while_the_settings_show_them()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/Home/AboutUs")).StatusCode);
        Assert.DoesNotContain("/Home/AboutUs", await client.GetStringAsync("/"));

        var admin = await factory.CreateAdminAsync();
        // Only the About page is switched on, so the Contact page stays at 404 below.
        await AppFactory.PostFormAsync(admin, "/AdminPanel/Settings/UpdateAboutUsPage", ("Show", "true"), ("Html", "<h2>About ACME</h2>"));

        Assert.Contains("<h2>About ACME</h2>", await client.GetStringAsync("/Home/AboutUs"));
        Assert.Contains("/Home/AboutUs", await client.GetStringAsync("/"));
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/Home/ContactUs")).StatusCode);
    }

    [Fact]
    public async Task Foo_test_answers_in_each_version_and_swagger_lists_the_documents()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();

        foreach (var version in new[] { "1", "2" })
        {
            var response = await client.PostAsJsonAsync($"/Api/AdminPanel/v{version}/Foo/Test", new { name = "client" });
            // Each version echoes the posted name and reports its version as major.minor.
            Assert.Equal(("client", $"{version}.0"), await response.Content.ReadFromJsonAsync<JsonElement>().ContinueWith(x => (x.Result.GetProperty("name").GetString(), x.Result.GetProperty("apiVersion").GetString())));
            // The expected path is a plain string, because the document lists the route with its
            // {version} parameter as written.
            Assert.Contains("/Api/AdminPanel/v{version}/Foo/Test", await client.GetStringAsync($"/swagger/v{version}-adminpanel/swagger.json"));
        }
        Assert.Contains("/Api/Public/v{version}/License/ActivateLicense", await client.GetStringAsync("/swagger/v1-public/swagger.json"));
    }
}
