/*
 * Reads the entry assembly's informational version once, at construction, and throws if there is
 * no entry assembly or the attribute is missing. The stored value keeps any prerelease tag, so
 * "1.2.3-rc1+abc" becomes "1.2.3-rc1".
 */
using LicenseActivationManager.Application.Common;
using System.Reflection;

namespace LicenseActivationManager.Infrastructure.Versioning;

internal class DevelopmentApplicationVersionProvider : IApplicationVersionProvider
{
    private readonly string _version;

    public DevelopmentApplicationVersionProvider()
    {
        var informationalVersion = Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
            ?? throw new InvalidOperationException($"Application assembly does not have informational version set !");

        // Keeps the text before '+'; "1.2.3+abc" becomes "1.2.3", and a version with no '+' stays
        // whole.
        _version = informationalVersion.Split('+')[0];
    }

    public string GetVersion()
    {
        return _version;
    }
}
