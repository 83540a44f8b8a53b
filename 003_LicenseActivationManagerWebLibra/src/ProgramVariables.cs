/*
 * Resolves the application's base directory once at construction and exposes it, for example as
 * the root passed to LoggerSetup.
 */
namespace LicenseActivationManager.Web.Library
{
    public class ProgramVariables
    {
        public string ApplicationRootDirectoryPath { get; private set; }

        public ProgramVariables()
        {
            this.ApplicationRootDirectoryPath = this.GetApplicationRootDirectoryPathOrThrow();
        }

        private string GetApplicationRootDirectoryPathOrThrow()
        {
            // AppContext.BaseDirectory is the folder the application was loaded from; an empty
            // value stops startup with an exception.
            string applicationRootDirectoryPath = AppContext.BaseDirectory;
            if (String.IsNullOrEmpty(applicationRootDirectoryPath))
            {
                throw new Exception("Unable to application base directory !");
            }
            return applicationRootDirectoryPath;
        }
    }
}
