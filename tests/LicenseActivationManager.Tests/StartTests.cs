using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.RecurringTasks.AccountUnlock;
using LicenseActivationManager.Infrastructure.Persistance.Seeder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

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
        Assert.Equal((3, 2, 1, 2, 1), counts);

        Assert.True(await factory.InScope(x => x.GetRequiredService<IApplicationDbSeeder>().TrySeedAsync()));
        Assert.Equal(2, factory.InScope(x => x.GetRequiredService<IApplicationDbContext>().Products.Count()));
    }

    [Fact]
    public async Task Account_unlock_task_resets_wrong_password_counts()
    {
        using var factory = new AppFactory();
        var client = factory.CreateBrowser();
        await AppFactory.LoginAsync(client, "dev", "wrong");
        Assert.Equal(1, factory.InScope(x => x.GetRequiredService<IApplicationDbContext>().Accounts.Single(a => a.Username == "dev").WrongPasswordCount));

        await factory.InScope(x => x.GetRequiredService<IAccountUnlockRecurringTask>().ExecuteAsync(CancellationToken.None));

        Assert.Equal(0, factory.InScope(x => x.GetRequiredService<IApplicationDbContext>().Accounts.AsNoTracking().Single(a => a.Username == "dev").WrongPasswordCount));
    }
}
