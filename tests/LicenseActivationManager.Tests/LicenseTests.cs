/*
 * Integration tests that drive the admin licence endpoints over HTTP with an administrator client
 * and check the JSON they return. Every test builds and disposes its own AppFactory. The expected
 * counts, statuses and sort orders assume its seeded data: three licences, one in each of status
 * 0, 1 and 2, two on one product and one on the other. The endpoint messages show that 0 means
 * created, 1 activated and 2 revoked. Tokens read back are checked with the client library's
 * converter, RSA-SHA256 validator and JSON parser.
 */
using System.Text.Json;
using LicenseActivationManager.Client.ClientLicenseParser;
using LicenseActivationManager.Client.ClientLicenseTokens;
using LicenseActivationManager.Client.LicenseTokenValidators;

namespace LicenseActivationManager.Tests;

public class LicenseTests
{
    /// <summary>
    /// The order and search parameters below refer to columns by index into this array, so 0 is
    /// product.name, 3 is status and 5 is expirationDateTime; reordering it changes what those
    /// requests sort and search on.
    /// </summary>
    private static readonly string[] Columns = ["product.name", "customer.name", "activationKey", "status", "type", "expirationDateTime"];

    /// <summary>
    /// Loads the table with default paging and returns its rows; the tests rely on that page
    /// holding every licence.
    /// </summary>
    private static async Task<JsonElement[]> LicensesAsync(HttpClient client) =>
        (await AppFactory.LoadTableAsync(client, "/AdminPanel/License/Load", Columns)).GetProperty("data").EnumerateArray().ToArray();

    /// <summary>
    /// Single throws when no row or more than one row has the status, which holds for the seeded
    /// set of one licence per status.
    /// </summary>
    private static JsonElement WithStatus(JsonElement[] licenses, int status) => licenses.Single(x => x.GetProperty("status").GetInt32() == status);

    [Fact]
    public async Task Licences_table_pages_sorts_searches_and_filters_by_panes()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();

        // Two rows sorted by expirationDateTime descending: recordsTotal still counts all three,
        // and the first row is expected to be of type 1.
        var page = await AppFactory.LoadTableAsync(client, "/AdminPanel/License/Load", Columns, ("length", "2"), ("order[0][column]", "5"), ("order[0][dir]", "desc"));
        Assert.Equal((3, 2), (page.GetProperty("recordsTotal").GetInt32(), page.GetProperty("data").GetArrayLength()));
        Assert.Equal(1, page.GetProperty("data")[0].GetProperty("type").GetInt32());
        Assert.Equal(3, page.GetProperty("searchPanes").GetProperty("options").GetProperty("status").GetArrayLength());

        // Sorts by product name descending, then by status descending. Enterprise Suite comes
        // before Developer Tools Pro, so its licences in status 1 and then 0 come first, followed
        // by the other product's status 2 licence.
        var sorted = await AppFactory.LoadTableAsync(client, "/AdminPanel/License/Load", Columns, ("order[0][column]", "0"), ("order[0][dir]", "desc"), ("order[1][column]", "3"), ("order[1][dir]", "desc"));
        Assert.Equal([1, 0, 2], sorted.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("status").GetInt32()));

        var searched = await AppFactory.LoadTableAsync(client, "/AdminPanel/License/Load", Columns, ("columns[0][search][value]", "Developer"), ("order[0][column]", "1"), ("order[0][dir]", "asc"));
        Assert.Equal("Developer Tools Pro", searched.GetProperty("data").EnumerateArray().Single().GetProperty("product").GetProperty("name").GetString());

        // Both pane filters apply at once and leave one row; recordsFiltered drops to 1 while
        // recordsTotal stays at 3.
        var filtered = await AppFactory.LoadTableAsync(client, "/AdminPanel/License/Load", Columns, ("searchPanes[status][0]", "2"), ("searchPanes[type][0]", "0"));
        Assert.Equal((1, 3), (filtered.GetProperty("recordsFiltered").GetInt32(), filtered.GetProperty("recordsTotal").GetInt32()));
    }

    [Fact]
    public async Task Licence_create_stops_at_the_demo_limit_and_succeeds_after_deletes()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        // Builds a valid form from the lookup endpoints: the first product, the first customer and
        // an activation key proposed by the Create GET.
        var product = (await client.GetFromJsonAsync<JsonElement>("/AdminPanel/License/LoadProducts"))[0];
        var customerId = (await client.GetFromJsonAsync<JsonElement>("/AdminPanel/License/LoadCustomers"))[0].GetProperty("key").GetString();
        var key = (await client.GetFromJsonAsync<JsonElement>("/AdminPanel/License/Create")).GetProperty("activationKey").GetString();
        // The limitation is sent at its product's minValue, keyed by its code as
        // Limitations[code].
        var limitation = product.GetProperty("limitations")[0];
        (string, string?)[] form = [("ProductId", product.GetProperty("id").GetString()), ("CustomerId", customerId), ("ActivationKey", key), ("Note", "new"),
            ("Features", product.GetProperty("features")[0].GetProperty("code").GetString()),
            ($"Limitations[{limitation.GetProperty("code").GetString()}]", limitation.GetProperty("minValue").ToString())];

        // Three licences against a demo limit of one are refused, and nothing is stored, so the
        // same form is posted again below.
        Assert.Equal("Licenses limit reached (3/1) !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/License/Create", form)));

        // Deleting every licence brings the count under the limit for the retry.
        foreach (var license in await LicensesAsync(client))
        {
            Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/License/Delete", ("Id", license.GetProperty("id").GetString()))).StatusCode);
        }
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/License/Create", form)).StatusCode);

        // Only the new licence is left: status 0, with the one feature and one limitation that
        // were sent.
        var created = (await LicensesAsync(client)).Single();
        Assert.Equal((key, 0, 1, 1), (created.GetProperty("activationKey").GetString(), created.GetProperty("status").GetInt32(),
            created.GetProperty("features").GetArrayLength(), created.GetProperty("limitations").GetArrayLength()));
    }

    [Fact]
    public async Task Licence_update_changes_only_a_licence_in_created_status()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        var licenses = await LicensesAsync(client);
        var created = WithStatus(licenses, 0).GetProperty("id").GetString();

        // The Update GET returns the current form values; the status 0 licence starts with feature
        // CRM.
        var form = await client.GetFromJsonAsync<JsonElement>($"/AdminPanel/License/Update?id={created}");
        Assert.Equal("CRM", form.GetProperty("features")[0].GetString());
        // Replaces the key, expiration, features and the CONCURRENT_USERS value. No type field is
        // sent, yet type is expected to read 1 afterwards.
        var update = await AppFactory.PostFormAsync(client, "/AdminPanel/License/Update", ("Id", created), ("ActivationKey", "UPDATED-KEY"),
            ("ExpirationDateTime", "2030-01-02T03:04"), ("Features", "ERP"), ("Limitations[CONCURRENT_USERS]", "20"));
        Assert.Equal(HttpStatusCode.OK, update.StatusCode);

        var updated = WithStatus(await LicensesAsync(client), 0);
        Assert.Equal(("UPDATED-KEY", 1, "ERP", 20), (updated.GetProperty("activationKey").GetString(), updated.GetProperty("type").GetInt32(),
            updated.GetProperty("features")[0].GetProperty("code").GetString(), updated.GetProperty("limitations")[0].GetProperty("value").GetInt32()));

        // Uses the snapshot taken before the update; the status 1 licence is refused whatever it
        // posts.
        var activated = WithStatus(licenses, 1).GetProperty("id").GetString();
        Assert.Equal("License can only be updated when it has not been activated yet !",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/License/Update", ("Id", activated), ("ActivationKey", "OTHER"))));
        // The key of the status 2 licence is refused, so key uniqueness is checked against revoked
        // licences too.
        Assert.Equal("ActivationKey: License with given activation key already exists !",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/License/Update", ("Id", created), ("ActivationKey", WithStatus(licenses, 2).GetProperty("activationKey").GetString()))));
    }

    [Fact]
    public async Task Licence_status_actions_and_the_token_of_an_activated_licence()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        var licenses = await LicensesAsync(client);
        var created = WithStatus(licenses, 0).GetProperty("id").GetString();
        var revoked = WithStatus(licenses, 2).GetProperty("id").GetString();
        // The product id is a JsonElement, and its ToString gives the bare string, so the query
        // carries no quotes. Tokens are checked against the public key shown on this product's
        // edit form.
        var publicKey = (await client.GetFromJsonAsync<JsonElement>($"/AdminPanel/Product/Update?id={WithStatus(licenses, 0).GetProperty("product").GetProperty("id")}")).GetProperty("publicKey").GetString()!;

        // A licence that is not activated has no client token yet (404) and cannot be deactivated.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"/AdminPanel/License/LoadClientLicenseToken?id={created}")).StatusCode);
        Assert.Equal("License is not activated !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/License/Deactivate", ("Id", created))));

        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/License/Activate", ("Id", created), ("Note", "by staff"))).StatusCode);
        Assert.Equal("License is already activated !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/License/Activate", ("Id", created))));
        // The token's stringValue is split by the colon converter, its signature is checked with
        // the product key, and its payload is parsed to compare the activation key.
        var token = await client.GetFromJsonAsync<JsonElement>($"/AdminPanel/License/LoadClientLicenseToken?id={created}");
        var licenseToken = new ColonSplittedClientLicenseTokenConverter().ToLicenseToken(new ClientLicenseToken(token.GetProperty("stringValue").GetString()!));
        Assert.True(new RsaSha256LicenseTokenValidator().IsValid(licenseToken, publicKey));
        Assert.Equal(WithStatus(licenses, 0).GetProperty("activationKey").GetString(), new JsonClientLicenseParser().Parse(licenseToken).ActivationKey);

        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/License/Deactivate", ("Id", created), ("Note", "back"))).StatusCode);
        // Revoke is accepted after deactivation; revoking the seeded status 2 licence again is
        // refused.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/License/Revoke", ("Id", created), ("Note", "gone"))).StatusCode);
        Assert.Equal("License is already revoked !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/License/Revoke", ("Id", revoked))));

        // The seeded activated licence stays at 1, and both the seeded and the newly revoked
        // licence read 2.
        var statuses = (await LicensesAsync(client)).Select(x => x.GetProperty("status").GetInt32()).Order();
        Assert.Equal([1, 2, 2], statuses);
    }
}
