/*
 * Works the customer and account admin pages end to end through the table Load actions and form
 * posts, checking the seeded data, the create limits, uniqueness rules and the rules on one's own
 * account. The seeded database holds one customer and two accounts, admin and dev, as the Single
 * and index lookups below assume. Form errors are read with FormErrorAsync, which also asserts a
 * 400.
 */
using System.Text.Json;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Domain;
using Microsoft.Extensions.DependencyInjection;

namespace LicenseActivationManager.Tests;

public class CustomerAccountTests
{
    /// <summary>
    /// Posts a DataTables request to a controller's Load action and returns only the "data" rows;
    /// extra fields add search values, search pane filters or ordering.
    /// </summary>
    private static async Task<JsonElement[]> RowsAsync(HttpClient client, string controller, string[] columns, params (string, string?)[] extra) =>
        (await AppFactory.LoadTableAsync(client, $"/AdminPanel/{controller}/Load", columns, extra)).GetProperty("data").EnumerateArray().ToArray();

    [Fact]
    public async Task Customer_create_update_and_delete_with_its_licences_within_the_demo_limit()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        // Single asserts that the seeded database starts with exactly one customer.
        var john = (await RowsAsync(client, "Customer", ["name"])).Single().GetProperty("id").GetString();

        // With that one customer the count already equals the limit, so Create is refused with
        // (1/1).
        Assert.Equal("Customers limit reached (1/1) !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Customer/Create", ("Name", "Jane"))));
        // A second customer is stored directly through IApplicationDbContext, going around the
        // Create limit, so that a name clash can be tested.
        await factory.InScope(x =>
        {
            var context = x.GetRequiredService<IApplicationDbContext>();
            context.Customers.Add(new Customer(Guid.NewGuid(), "Stored Elsewhere"));
            return context.SaveChangesAsync();
        });
        // Renaming John to the other customer's name fails on the Name property.
        Assert.Equal("Name: Customer with given name already exists !", await AppFactory.FormErrorAsync(
            await AppFactory.PostFormAsync(client, "/AdminPanel/Customer/Update", ("Id", john), ("Name", "Stored Elsewhere"))));
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Customer/Update", ("Id", john), ("Name", "John Doe"), ("Email", "john@example.org"),
            ("City", "Zagreb"), ("StateOrRegion", "Grad Zagreb"), ("Country", "Croatia"), ("Active", "true"))).StatusCode);
        // The GET form of Update returns the stored customer as JSON, which confirms that the
        // posted fields were saved.
        var updated = await client.GetFromJsonAsync<JsonElement>($"/AdminPanel/Customer/Update?id={john}");
        Assert.Equal(("Zagreb", "Grad Zagreb", "Croatia", "john@example.org"), (updated.GetProperty("city").GetString(),
            updated.GetProperty("stateOrRegion").GetString(), updated.GetProperty("country").GetString(), updated.GetProperty("email").GetString()));

        // Deleting every customer, the directly stored one included, brings the count back under
        // the limit.
        foreach (var customer in await RowsAsync(client, "Customer", ["name"]))
        {
            Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Customer/Delete", ("Id", customer.GetProperty("id").GetString()))).StatusCode);
        }
        // No licences remain once the customers are gone, so their licences are deleted with them.
        Assert.Equal(0, (await AppFactory.LoadTableAsync(client, "/AdminPanel/License/Load", ["activationKey"])).GetProperty("recordsTotal").GetInt32());
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Customer/Create", ("Name", "Jane"), ("Email", "jane@example.com"))).StatusCode);
        // "Ja" matches Jane in the name column and the active search pane still returns her, so a
        // customer created without an Active field is listed as active.
        Assert.Equal("Jane", (await RowsAsync(client, "Customer", ["name"], ("columns[0][search][value]", "Ja"), ("searchPanes[active][0]", "true"))).Single().GetProperty("name").GetString());
    }

    [Fact]
    public async Task Account_update_password_and_delete_and_the_rules_on_ones_own_account()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        // Ordering by username ascending puts admin first and dev second.
        var accounts = await RowsAsync(client, "Account", ["username"], ("order[0][column]", "0"), ("order[0][dir]", "asc"));
        var (admin, dev) = (accounts[0].GetProperty("id").GetString(), accounts[1].GetProperty("id").GetString());

        // Two accounts stand against a limit of one, so Create is refused even though its fields
        // are valid.
        Assert.Equal("Accounts limit reached (2/1) !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Account/Create",
            ("DisplayName", "Ops"), ("Username", "ops"), ("Password", "secret-pass"), ("RepeatPassword", "secret-pass"))));
        Assert.Equal("You cannot delete your own account !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Account/Delete", ("Id", admin))));
        // Leaving out Active posts the account as inactive, and that is refused for the logged-in
        // admin's own account.
        Assert.Equal("You cannot deactivate your own account !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Account/Update", ("Id", admin), ("DisplayName", "Admin"), ("Username", "admin"))));
        // dev cannot take the username admin, which another account already holds.
        Assert.Equal("Username: Account with given username already exists !", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Account/Update", ("Id", dev), ("DisplayName", "Dev"), ("Username", "admin"), ("Active", "true"))));
        // "short" has 5 characters, below the default range of 8 to 64.
        Assert.Equal("Password: Password must have between 8 and 64 characters.", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Account/UpdatePassword", ("Id", dev), ("Password", "short"), ("RepeatPassword", "short"))));

        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Account/UpdatePassword", ("Id", dev), ("Password", "new-dev-password"), ("RepeatPassword", "new-dev-password"))).StatusCode);
        // A new browser is used so that the admin's cookie stays on client.
        Assert.Equal(HttpStatusCode.Redirect, (await AppFactory.LoginAsync(factory.CreateBrowser(), "dev", "new-dev-password")).StatusCode);
        // This update omits Active, so dev is deactivated while being renamed to dev2, which is
        // allowed because it is not the caller's own account.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Account/Update", ("Id", dev), ("DisplayName", "Developer"), ("Username", "dev2"))).StatusCode);
        // The new password still matches, but the inactive account cannot log in.
        Assert.Contains("Account not active !", await (await AppFactory.LoginAsync(factory.CreateBrowser(), "dev2", "new-dev-password")).Content.ReadAsStringAsync());

        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Account/Delete", ("Id", dev))).StatusCode);
        // Only admin remains after dev is deleted.
        Assert.Equal("admin", (await RowsAsync(client, "Account", ["username"])).Single().GetProperty("username").GetString());
    }

    [Fact]
    public async Task Password_length_follows_the_general_settings()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();
        // The search value picks dev out of the seeded accounts.
        var dev = (await RowsAsync(client, "Account", ["username"], ("columns[0][search][value]", "dev"))).Single().GetProperty("id").GetString();

        // The password range becomes 4 to 6; MaxWrongPasswordCount is posted too, at 5.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Settings/UpdateGeneral", ("MaxWrongPasswordCount", "5"), ("MinPasswordLength", "4"), ("MaxPasswordLength", "6"))).StatusCode);

        // "four" has 4 characters, the new minimum, so it passes.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Account/UpdatePassword", ("Id", dev), ("Password", "four"), ("RepeatPassword", "four"))).StatusCode);
        // "seven77" has 7 characters, one over the new maximum of 6.
        Assert.Equal("Password: Password must have between 4 and 6 characters.", await AppFactory.FormErrorAsync(await AppFactory.PostFormAsync(client, "/AdminPanel/Account/UpdatePassword", ("Id", dev), ("Password", "seven77"), ("RepeatPassword", "seven77"))));
    }
}
