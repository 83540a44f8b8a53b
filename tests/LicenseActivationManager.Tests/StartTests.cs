/*
 * Tests of start-up and background work: migration and seeding, the administrator password taken
 * from configuration, and the account-unlock task with the background service that hosts it.
 * InScope runs a delegate in a service scope of the test host and is used to read the database and
 * resolve services directly.
 */
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.RecurringTasks.AccountUnlock;
using LicenseActivationManager.Infrastructure.Persistance.Seeder;
using LicenseActivationManager.Web.Library.BackgroundServices;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace LicenseActivationManager.Tests;

public class StartTests
{
    [Fact]
    public async Task Program_migrates_seeds_once_and_answers_http()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/swagger/index.html")).StatusCode);
        var counts = factory.InScope(x =>
        {
            var context = x.GetRequiredService<IApplicationDbContext>();
            return (context.Licenses.Count(), context.Products.Count(), context.Customers.Count(), context.Accounts.Count(), context.Settings.Count());
        });
        // Seeded rows, in order: licences, products, customers, accounts, settings.
        Assert.Equal((3, 2, 1, 2, 1), counts);

        // TrySeedAsync reports true on a seeded database, yet the product count stays at 2, so
        // seeding again adds no rows.
        Assert.True(await factory.InScope(x => x.GetRequiredService<IApplicationDbSeeder>().TrySeedAsync()));
        Assert.Equal(2, factory.InScope(x => x.GetRequiredService<IApplicationDbContext>().Products.Count()));
    }

    [Fact]
    public async Task Seeded_administrator_takes_its_password_from_the_settings()
    {
        using var factory = new AppFactory();
        // Overrides Seeding:AdministratorPassword before the host starts. Redirects are not
        // followed, so the raw login response is visible.
        using var changed = factory.WithWebHostBuilder(x => x.UseSetting("Seeding:AdministratorPassword", "changed"));
        var client = changed.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

        // A 200 is read as the login form returned again for the default password, and a redirect
        // as a sign-in with the configured one.
        Assert.Equal(HttpStatusCode.OK, (await AppFactory.LoginAsync(client, "admin", "admin")).StatusCode);
        Assert.Equal(HttpStatusCode.Redirect, (await AppFactory.LoginAsync(client, "admin", "changed")).StatusCode);
    }

    private class FailingUnlockTask : IAccountUnlockRecurringTask
    {
        public int Runs { get; private set; }

        public Task ExecuteAsync(CancellationToken cancellationToken)
        {
            Runs++;
            throw new InvalidOperationException("The database is not reachable.");
        }
    }

    /// <summary>
    /// Exposes the protected ExecuteRecurringTaskAsync so the loop can run with a chosen token.
    /// </summary>
    private class UnlockService(IServiceProvider services) : AccountUnlockBackgroundService(services, NullLogger<AccountUnlockBackgroundService>.Instance)
    {
        public Task RunAsync(CancellationToken cancellationToken) => ExecuteRecurringTaskAsync(cancellationToken);
    }

    [Fact]
    public async Task Account_unlock_task_resets_wrong_password_counts_and_a_failed_run_does_not_end_the_service()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();
        // One wrong password raises the dev account's WrongPasswordCount to 1.
        await AppFactory.LoginAsync(client, "dev", "wrong");
        Assert.Equal(1, factory.InScope(x => x.GetRequiredService<IApplicationDbContext>().Accounts.Single(a => a.Username == "dev").WrongPasswordCount));

        await factory.InScope(x => x.GetRequiredService<IAccountUnlockRecurringTask>().ExecuteAsync(CancellationToken.None));

        Assert.Equal(0, factory.InScope(x => x.GetRequiredService<IApplicationDbContext>().Accounts.AsNoTracking().Single(a => a.Username == "dev").WrongPasswordCount));

        var failing = new FailingUnlockTask();
        // The provider holds only the failing task, so that is what the service resolves and runs.
        using var services = new ServiceCollection().AddSingleton<IAccountUnlockRecurringTask>(failing).BuildServiceProvider();
        using var cancellation = new CancellationTokenSource(TimeSpan.FromMilliseconds(500));
        // Only the 500 ms cancellation ends the loop, not the task's exception. Runs equal to 1
        // shows no second run started within that time.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => new UnlockService(services).RunAsync(cancellation.Token));
        Assert.Equal(1, failing.Runs);
    }
}
