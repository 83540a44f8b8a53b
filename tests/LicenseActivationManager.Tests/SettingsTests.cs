/*
 * Tests for the admin settings pages: the password settings with their length check, the About and
 * Contact content, and the app's own licence, which stays a demo when activation attempts fail.
 * Saved values are checked by reading the rendered edit pages back.
 */
using System.Text.Json;

namespace LicenseActivationManager.Tests;

public class SettingsTests
{
    [Fact]
    public async Task Settings_are_saved_and_shown_again_and_invalid_lengths_refused()
    {
        using var factory = new AppFactory();
        var client = await factory.CreateAdminAsync();

        // A maximum of 8 under a minimum of 12 is refused; the message quotes the posted minimum
        // as the bound.
        Assert.Equal("MaxPasswordLength: Maximum Password Length must be greater than or equal to 12.", await AppFactory.FormErrorAsync(
            await AppFactory.PostFormAsync(client, "/AdminPanel/Settings/UpdateGeneral", ("MaxWrongPasswordCount", "3"), ("MinPasswordLength", "12"), ("MaxPasswordLength", "8"))));
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Settings/UpdateGeneral", ("MaxWrongPasswordCount", "3"), ("MinPasswordLength", "6"), ("MaxPasswordLength", "40"))).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Settings/UpdateAboutUsPage", ("Show", "true"), ("Html", "<p>About ACME</p>"))).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.PostFormAsync(client, "/AdminPanel/Settings/UpdateContactUsPage", ("Show", "true"), ("Html", "<p>Call us</p>"))).StatusCode);

        var general = await client.GetStringAsync("/AdminPanel/Settings/UpdateGeneral");
        // The saved numbers are checked as value attributes of the rendered inputs.
        Assert.Contains("name=\"MaxWrongPasswordCount\" type=\"number\" value=\"3\"", general);
        Assert.Contains("name=\"MaxPasswordLength\" type=\"number\" value=\"40\"", general);
        // The saved HTML appears encoded inside the textarea, so it is shown as editable text, not
        // rendered.
        Assert.Contains("&lt;p&gt;About ACME&lt;/p&gt;</textarea>", await client.GetStringAsync("/AdminPanel/Settings/UpdateAboutUsPage"));
        Assert.Contains("checked=\"checked\"", await client.GetStringAsync("/AdminPanel/Settings/UpdateContactUsPage"));
    }

    [Fact]
    public async Task Licence_page_shows_the_demo_licence_and_no_activation_passes()
    {
        // Port 0 lets the OS pick a free port; the started server's first URL is passed to
        // AppFactory, and the server is disposed when the test ends.
        await using var standIn = LicensingApiStandIn.StandInServer.Create(["--urls", "http://127.0.0.1:0"]);
        await standIn.StartAsync();
        using var factory = new AppFactory(standIn.Urls.First());
        var client = await factory.CreateAdminAsync();

        var license = await client.GetFromJsonAsync<JsonElement>("/AdminPanel/Settings/LoadApplicationLicense");
        // The app's own licence is a demo that allows one each of licences, customers, products
        // and accounts, the limits the other tests run into.
        Assert.Equal((true, 1, 1, 1, 1), (license.GetProperty("isDemo").GetBoolean(), license.GetProperty("maxLicenses").GetInt32(),
            license.GetProperty("maxCustomers").GetInt32(), license.GetProperty("maxProducts").GetInt32(), license.GetProperty("maxAccounts").GetInt32()));

        Assert.Equal("License with the provided activation key was not found !", await AppFactory.FormErrorAsync(
            await AppFactory.PostFormAsync(client, "/AdminPanel/Settings/LicenseActivation", ("ActivationKey", "ANY-KEY"))));
        Assert.Equal("ClientLicenseToken: The license token is invalid or license token verification has failed.", await AppFactory.FormErrorAsync(
            await AppFactory.PostFormAsync(client, "/AdminPanel/Settings/LicenseManualActivation", ("ClientLicenseToken", "not-a-token"))));

        // Activates this app's created licence through its public API to get a real signed token;
        // manual activation refuses it the same way as a malformed string.
        var key = (await AppFactory.LoadTableAsync(client, "/AdminPanel/License/Load", ["activationKey"], ("searchPanes[status][0]", "0"))).GetProperty("data")[0].GetProperty("activationKey").GetString();
        var productToken = await (await client.PostAsJsonAsync("/Api/Public/v1/License/ActivateLicense", new { activationKey = key })).Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal("ClientLicenseToken: The license token is invalid or license token verification has failed.", await AppFactory.FormErrorAsync(
            await AppFactory.PostFormAsync(client, "/AdminPanel/Settings/LicenseManualActivation", ("ClientLicenseToken", productToken.GetProperty("stringValue").GetString()))));
        // None of the attempts changed the app's licence, which is still a demo.
        Assert.True((await client.GetFromJsonAsync<JsonElement>("/AdminPanel/Settings/LoadApplicationLicense")).GetProperty("isDemo").GetBoolean());
    }
}
