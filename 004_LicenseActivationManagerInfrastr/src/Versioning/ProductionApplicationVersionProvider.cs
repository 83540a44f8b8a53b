using LicenseActivationManager.Application.Common;
using System.Reflection;

namespace LicenseActivationManager.Infrastructure.Versioning;

internal class ProductionApplicationVersionProvider : IApplicationVersionProvider
{
    private readonly string _version;

    public ProductionApplicationVersionProvider()
    {
        // Fails at construction when the entry assembly has no informational version, so a missing
        // attribute surfaces on first resolution.
        var informationalVersion = Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
            ?? throw new InvalidOperationException($"Application assembly does not have informational version set !");

        // Keeps the text before '-' or '+'; "1.2.3-rc1" and "1.2.3+abc" become "1.2.3", and a
        // version with neither stays whole.
        _version = informationalVersion.Split('-', '+')[0];
    }

    public string GetVersion()
    {
        return _version;
    }
}
