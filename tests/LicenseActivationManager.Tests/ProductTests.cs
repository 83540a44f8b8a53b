/*
 * Integration tests for the admin product endpoints: the product table, create and rename under
 * the demo product limit, deletion together with a product's licences, and the rules that guard
 * features and limitations. Each test starts from a fresh AppFactory that has the seeded
 * Enterprise Suite and Developer Tools Pro products. It looks them up by name through the product
 * table and reads refusal text through AppFactory.FormErrorAsync. One check sends a MediatR query
 * straight to the application layer from a service scope instead of going over HTTP.
 */
using System.Text.Json;
using LicenseActivationManager.Application.AdminPanel.Products.Queries.LoadProductsByFilter;
using LicenseActivationManager.Application.Common.Filtering;
using MediatR;
using Microsoft.Extensions.DependencyInjection;

namespace LicenseActivationManager.Tests;

public class ProductTests
{
    /// <summary>
    /// Only these columns are requested, but each row also carries id, features and limitations,
    /// which the tests read.
    /// </summary>
    private static readonly string[] Columns = ["name", "description", "active"];

    /// <summary>
    /// Finds one product by exact name; Single throws when the name is missing or repeated, so a
    /// failed create or rename shows up here.
    /// </summary>
    private static async Task<JsonElement> ProductAsync(HttpClient client, string name) =>
        (await AppFactory.LoadTableAsync(client, "/AdminPanel/Product/Load", Columns)).GetProperty("data").EnumerateArray()
            .Single(x => x.GetProperty("name").GetString() == name);

    [Fact]
    public async Task Product_create_update_and_delete_with_its_licences_within_the_demo_limit()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        var suite = (await ProductAsync(client, "Enterprise Suite")).GetProperty("id").GetString();
        var tools = (await ProductAsync(client, "Developer Tools Pro")).GetProperty("id").GetString();
        using (var scope = factory.Services.CreateScope())
        {
            // Page 1 of size 10 with empty filter lists gives FilteredItemsCount 2, the two seeded
            // products.
            var unfiltered = await scope.ServiceProvider.GetRequiredService<IMediator>().Send(new LoadProductsByFilterQuery(null, new Filter(new PageFilter(1, 10), [], [])));
            Assert.Equal(2, unfiltered.FilteredItemsCount);
        }

        // Two products against a demo limit of one, so create is refused with both counts in the
        // message.
        Assert.Equal("Products limit reached (2/1) !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/Create", ("Name", "New"))));
        // Renaming one product to the other's name is refused on the Name field.
        Assert.Equal("Name: Product with given name already exists !",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/Update", ("Id", suite), ("Name", "Developer Tools Pro"), ("Active", "true"))));

        // The Delete GET reports how many licences would go with the product; Enterprise Suite
        // holds two of the three.
        Assert.Equal(2, (await client.GetFromJsonAsync<JsonElement>($"/AdminPanel/Product/Delete?id={suite}")).GetProperty("licensesCount").GetInt32());
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/Delete", ("Id", suite))).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/Delete", ("Id", tools))).StatusCode);
        // After both products are deleted no licence is left, so a product's licences are removed
        // with it.
        Assert.Equal(0, (await AppFactory.LoadTableAsync(client, "/AdminPanel/License/Load", ["activationKey"])).GetProperty("recordsTotal").GetInt32());

        // With no products left the count is under the limit, and create succeeds.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/Create", ("Name", "New"), ("Description", "First"))).StatusCode);
        var created = await client.GetFromJsonAsync<JsonElement>($"/AdminPanel/Product/Update?id={(await ProductAsync(client, "New")).GetProperty("id").GetString()}");
        // A new product gets an RSA public key in PEM form, shown on its edit form.
        Assert.StartsWith("-----BEGIN RSA PUBLIC KEY-----", created.GetProperty("publicKey").GetString());
        // Active is not posted, and the renamed product reads back as inactive below.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/Update", ("Id", created.GetProperty("id").GetString()), ("Name", "Renamed"), ("Description", "Second"))).StatusCode);

        var renamed = await ProductAsync(client, "Renamed");
        Assert.Equal(("Second", false), (renamed.GetProperty("description").GetString(), renamed.GetProperty("active").GetBoolean()));
    }

    [Fact]
    public async Task Features_and_limitations_used_in_licences_are_kept()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        var suite = (await ProductAsync(client, "Enterprise Suite")).GetProperty("id").GetString();

        // Enterprise Suite licences use CRM and CONCURRENT_USERS, so deleting either one is
        // refused.
        Assert.Equal("Feature is in use in existing licenses and cannot be deleted !",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/DeleteFeature", ("ProductId", suite), ("Code", "CRM"))));
        Assert.Equal("Limitation is in use in existing licenses and cannot be deleted !",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/DeleteLimitation", ("ProductId", suite), ("Code", "CONCURRENT_USERS"))));
        // Narrowing the range is checked against the values licences hold: 11 is above the
        // smallest value in use (10), and 24 is below the largest (25).
        Assert.Equal("MinValue: Existing licenses have limitation values below the new minimum ! (minimum value in use: 10)",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/UpdateLimitation", ("ProductId", suite), ("Code", "CONCURRENT_USERS"), ("MinValue", "11"), ("MaxValue", "100"))));
        Assert.Equal("MaxValue: Existing licenses have limitation values above the new maximum ! (maximum value in use: 25)",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/UpdateLimitation", ("ProductId", suite), ("Code", "CONCURRENT_USERS"), ("MinValue", "1"), ("MaxValue", "24"))));

        // A range of exactly 10 to 25 still covers every value in use, so the bounds are inclusive
        // and the update passes.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/UpdateLimitation", ("ProductId", suite), ("Code", "CONCURRENT_USERS"), ("Description", "Users"), ("MinValue", "10"), ("MaxValue", "25"))).StatusCode);
        // No licence uses ANALYTICS, so it can be deleted.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/DeleteFeature", ("ProductId", suite), ("Code", "ANALYTICS"))).StatusCode);

        var limitation = (await ProductAsync(client, "Enterprise Suite")).GetProperty("limitations").EnumerateArray().Single(x => x.GetProperty("code").GetString() == "CONCURRENT_USERS");
        Assert.Equal(("Users", 10, 25), (limitation.GetProperty("description").GetString(), limitation.GetProperty("minValue").GetInt32(), limitation.GetProperty("maxValue").GetInt32()));
    }

    /// <summary>
    /// Picks the single entry with the given code from the features or limitations array named by
    /// items.
    /// </summary>
    private static JsonElement Item(JsonElement product, string items, string code) =>
        product.GetProperty(items).EnumerateArray().Single(x => x.GetProperty("code").GetString() == code);

    [Fact]
    public async Task Feature_and_limitation_add_edit_and_delete_leave_the_same_code_of_another_product()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        var tools = (await ProductAsync(client, "Developer Tools Pro")).GetProperty("id").GetString();

        // Enterprise Suite already has CRM, so this success shows feature codes are unique per
        // product only; a second CRM in this product is refused.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/CreateFeature", ("ProductId", tools), ("Code", "CRM"), ("Description", "Tools CRM"))).StatusCode);
        Assert.Equal("Code: Feature with given code already exists in this product !",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/CreateFeature", ("ProductId", tools), ("Code", "CRM"))));
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/UpdateFeature", ("ProductId", tools), ("Code", "CRM"), ("Description", "Tools CRM, edited"))).StatusCode);
        // MinValue 5 above MaxValue 2 is refused; the message quotes the posted MaxValue as the
        // upper bound.
        Assert.Equal("MinValue: Min Value must be less than or equal to 2.",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/CreateLimitation", ("ProductId", tools), ("Code", "SEATS"), ("MinValue", "5"), ("MaxValue", "2"))));
        // Succeeds with only MinValue posted; the same code again in this product is refused.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/CreateLimitation", ("ProductId", tools), ("Code", "CONCURRENT_USERS"), ("MinValue", "1"))).StatusCode);
        Assert.Equal("Code: Limitation with given code already exists in this product !",
            await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Product/CreateLimitation", ("ProductId", tools), ("Code", "CONCURRENT_USERS"))));
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/UpdateLimitation", ("ProductId", tools), ("Code", "CONCURRENT_USERS"), ("Description", "Seats"), ("MinValue", "2"), ("MaxValue", "9"))).StatusCode);

        var product = await ProductAsync(client, "Developer Tools Pro");
        var limitation = Item(product, "limitations", "CONCURRENT_USERS");
        Assert.Equal(("Tools CRM, edited", "Seats", 2, 9), (Item(product, "features", "CRM").GetProperty("description").GetString(), limitation.GetProperty("description").GetString(),
            limitation.GetProperty("minValue").GetInt32(), limitation.GetProperty("maxValue").GetInt32()));

        // Both deletes succeed because no licence refers to these new entries.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/DeleteFeature", ("ProductId", tools), ("Code", "CRM"))).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Product/DeleteLimitation", ("ProductId", tools), ("Code", "CONCURRENT_USERS"))).StatusCode);

        product = await ProductAsync(client, "Developer Tools Pro");
        Assert.DoesNotContain(product.GetProperty("features").EnumerateArray(), x => x.GetProperty("code").GetString() == "CRM");
        Assert.DoesNotContain(product.GetProperty("limitations").EnumerateArray(), x => x.GetProperty("code").GetString() == "CONCURRENT_USERS");
        // Enterprise Suite's entries with the same codes keep their seeded description and 1 to
        // 1000 range, so the edits and deletes touched only Developer Tools Pro.
        var suite = await ProductAsync(client, "Enterprise Suite");
        limitation = Item(suite, "limitations", "CONCURRENT_USERS");
        Assert.Equal(("Customer Relationship Management module", 1, 1000), (Item(suite, "features", "CRM").GetProperty("description").GetString(),
            limitation.GetProperty("minValue").GetInt32(), limitation.GetProperty("maxValue").GetInt32()));
    }
}
