/*
 * Drives the admin login through the real pages; each test starts its own AppFactory with its own
 * database file, so lockout counts and cookies never carry over between tests.
 */
namespace LicenseActivationManager.Tests;

public class AuthenticationTests
{
    [Fact]
    public async Task Login_sets_the_cookie_and_redirects_and_logout_signs_out()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();

        var login = await AppFactory.LoginAsync(client, "admin", "admin");

        Assert.Equal(HttpStatusCode.Redirect, login.StatusCode);
        // The browser client does not follow redirects, so the 302 and its Location stay visible.
        Assert.Equal("/AdminPanel/Home/Index", login.Headers.Location!.OriginalString);
        Assert.Contains(login.Headers.GetValues("Set-Cookie"), x => x.StartsWith("LAMCookie="));
        Assert.Contains("Administrator", await client.GetStringAsync("/AdminPanel/License/Index"));

        var logout = await client.GetAsync("/AdminPanel/Authentication/Logout");
        Assert.Equal("/AdminPanel/Authentication/Login", logout.Headers.Location!.OriginalString);
        // Sign-out answers with the cookie emptied, which is what "LAMCookie=;" matches.
        Assert.Contains(logout.Headers.GetValues("Set-Cookie"), x => x.StartsWith("LAMCookie=;"));
    }

    [Fact]
    public async Task Wrong_passwords_lock_the_account_at_the_settings_limit()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();

        // Five wrong passwords in a row reach the lockout limit that the test name refers to.
        for (var i = 0; i < 5; i++)
        {
            Assert.Contains("Wrong password, please try again !", await (await AppFactory.LoginAsync(client, "admin", "wrong")).Content.ReadAsStringAsync());
        }

        // Once the account is locked, even the right password gets the form back (200) instead of
        // the redirect.
        var locked = await AppFactory.LoginAsync(client, "admin", "admin");
        Assert.Equal(HttpStatusCode.OK, locked.StatusCode);
        Assert.Contains("Account is locked", await locked.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Empty_fields_and_unknown_user_are_answered_on_the_form()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();

        // Both empty fields are reported together on the same page.
        var empty = await (await AppFactory.LoginAsync(client, "", "")).Content.ReadAsStringAsync();
        Assert.Contains("Username must not be empty.", empty);
        Assert.Contains("Password must not be empty.", empty);
        Assert.Contains("Account not found, please try again !", await (await AppFactory.LoginAsync(client, "nobody", "x")).Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Admin_pages_without_the_cookie_answer_401_on_the_error_page()
    {
        using var factory = new AppFactory();

        // No login comes first, so the request carries no LAMCookie.
        var response = await factory.CreateBrowser().GetAsync("/AdminPanel/License/Index");

        // The 401 survives the re-executed error page, which sets the response status from the
        // code it is given.
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Contains("Permission required to access page.", await response.Content.ReadAsStringAsync());
    }
}
