/*
 * Main sets up NLog from the application root directory, then builds and runs a generic host whose
 * web pipeline comes from Startup. Two hosted services are registered to run alongside the web
 * server. The default logging providers are replaced by NLog, and the host switches to Windows
 * service mode when the process runs as one. Any exception from building or running the host is
 * logged, and NLog is always shut down on exit.
 */
using System;
using LicenseActivationManager.Web.Library;
using LicenseActivationManager.Web.Library.BackgroundServices;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.WindowsServices;
using Microsoft.Extensions.Logging;
using NLog;
using NLog.Web;

namespace LicenseActivationManager.Web
{
    public class Program
    {
        /// <summary>
        /// Set once at the top of Main; Startup reads ApplicationRootDirectoryPath from it, so it
        /// must exist before the host is built.
        /// </summary>
        public static ProgramVariables Variables { get; private set; }

        public static void Main(string[] args)
        {
            Variables = new ProgramVariables();
            var logger = LoggerSetup.SetupAndGetLoggerFactory(Variables.ApplicationRootDirectoryPath)
                                            .GetCurrentClassLogger();
            try
            {
                logger.Info("Starting program...");
                // Run blocks until the host stops; a failure here is logged by the catch, and Main
                // then returns normally.
                CreateHostBuilder(args).Build().Run();
            }
            catch (Exception exception)
            {
                //NLog: catch setup errors
                logger.Error(exception, "Stopped program because of exception !");
            }
            finally
            {
                // Ensure to flush and stop internal timers/threads before application-exit (Avoid segmentation fault on Linux)
                NLog.LogManager.Shutdown();
            }
        }

        private static IHostBuilder CreateHostBuilder(string[] args)
        {
            var builder = Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                })
                .ConfigureServices(services =>
                {
                    services.AddHostedService<LicenseInitializationHostedService>();
                    services.AddHostedService<AccountUnlockBackgroundService>();
                })
                .ConfigureLogging(logging =>
                {
                    // With the defaults cleared, NLog, added below by UseNLog, is the only logging
                    // output.
                    logging.ClearProviders();
                })
                .UseNLog();

            //  WindowsServices - https://github.com/aspnet/Hosting/issues/1489

            if (WindowsServiceHelpers.IsWindowsService())
            {
                // Applied only when the process was started as a Windows service; otherwise the
                // host runs as an ordinary console process.
                builder.UseWindowsService();
            }

            return builder;
        }
    }
}
