/*
 * Loads the NLog configuration from nlog.config in the given application root and exposes that
 * root to the configuration as the variable "appdirpath".
 */
namespace LicenseActivationManager.Web.Library
{
    using NLog;
    using System.IO;

    public static class LoggerSetup
    {
        private const string LoggerConfigurationFileName = "nlog.config";
        private const string ApplicationRootDirectoryPathVariableName = "appdirpath";

        public static LogFactory SetupAndGetLoggerFactory(string applicationRootDirectoryPath)
        {
            string loggerConfigurationFilePath = Path.Combine(applicationRootDirectoryPath, LoggerConfigurationFileName);
            return LogManager.Setup(options =>
            {
                // With optional set to false, a missing or unreadable config file throws instead
                // of leaving logging unconfigured.
                options.LoadConfigurationFromFile([loggerConfigurationFilePath], optional: false);
                // The variable is set after loading, so layouts in the file can refer to it as
                // ${var:appdirpath}, for example to place log files under the application
                // directory.
                options.LogFactory.Configuration.Variables[ApplicationRootDirectoryPathVariableName] = applicationRootDirectoryPath;
            });
        }
    }
}
