/*
 * Registers MVC, cookie authentication, the application and infrastructure layers, localization,
 * API versioning and Swagger in the service container. When the app is configured, Configure first
 * migrates the database synchronously and ends the process if that fails, then seeds it. After
 * that it builds the middleware pipeline and maps a default route and an AdminPanel area route.
 * Infrastructure registration depends on Program.Variables having been created in Main before the
 * host was built.
 */
using System;
using LicenseActivationManager.Library.Extensions;
using LicenseActivationManager.Web.Library.Middlewares;
using LicenseActivationManager.Infrastructure;
using LicenseActivationManager.Infrastructure.Persistance;
using LicenseActivationManager.Infrastructure.Persistance.Migrator;
using LicenseActivationManager.Infrastructure.Persistance.Seeder;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Mvc.Versioning;
using LicenseActivationManager.Application;
using LicenseActivationManager.Web.Library.Api;
using LicenseActivationManager.Web.Library.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;

namespace LicenseActivationManager.Web;

public class Startup
{
    public IConfiguration _configuration;
    /// <summary>
    /// Name given to the authentication cookie issued by the cookie scheme.
    /// </summary>
    private const string ApplicationCookieName = "LAMCookie";

    public Startup(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public void ConfigureServices(IServiceCollection services)
    {
        services.AddControllersWithViews();
        services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme)
            .AddCookie(options => options.Cookie.Name = ApplicationCookieName);
        services.AddHttpContextAccessor();
        services.RegisterApplication();
        // Needs Program.Variables to be set already; it is assigned in Main before
        // CreateHostBuilder runs.
        services.RegisterInfrastructure(Program.Variables.ApplicationRootDirectoryPath);
        services.AddApplicationLocalization();
        services.AddApiVersioning(options => options.ReportApiVersions = true);
        services.AddVersionedApiExplorer();
        // Swagger generator and UI settings come from these IConfigureOptions classes when the
        // options are resolved, not from inline lambdas.
        services.AddTransient<IConfigureOptions<SwaggerGenOptions>, ConfigureSwaggerOptions>();
        services.AddTransient<IConfigureOptions<SwaggerUIOptions>, ConfigureSwaggerUIOptions>();
        services.AddSwaggerGen();
    }

    public void Configure(
        IApplicationBuilder app,
        IApplicationDbMigrator migrator,
        IApplicationDbSeeder seeder)
    {
        // Startup blocks until migration finishes; a false result ends the process with exit code
        // -1 before any request is served. The result of seeding is ignored, so a failed seed does
        // not stop startup.
        if (!AsyncHelper.RunSync(() => migrator.TryMigrateAsync())) Environment.Exit(-1);
        AsyncHelper.RunSync(() => seeder.TrySeedAsync());

        app.UseExceptionHandler("/Error/Page");
        app.UseHsts();
        app.UseSwagger();
        app.UseSwaggerUI();

        app.UseAuthentication();
        // Error status codes are re-executed to the error page with the code filled in, so a 404
        // is rendered by /Error/Page/404.
        app.UseStatusCodePagesWithReExecute("/Error/Page/{0}");
        app.UseRouting();
        app.UseStaticFiles();
        app.UseAuthorization();
        app.UseRequestLocalization();
        // Both run after authentication and localization, so HttpContext.User and the request
        // culture are already set when they execute.
        app.UseMiddleware<PerformanceLoggingMiddleware>();
        app.UseMiddleware<CurrentAccountLoggingMiddleware>();

        app.UseEndpoints(endpoints =>
        {
            endpoints.MapControllerRoute(
                name: "Default",
                pattern: "{controller=Home}/{action=Index}/{id?}");
        });


        app.UseEndpoints(endpoints =>
        {
            // URLs that begin with /AdminPanel go to controllers in the AdminPanel area, with Home
            // and Index as the default controller and action.
            endpoints.MapAreaControllerRoute(
                name: "AdminPanel",
                areaName: "AdminPanel",
                pattern: "/AdminPanel/{controller=Home}/{action=Index}/{id?}");
        });
    }
}
