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

        // Keeps the text before '-'; "1.2.3-rc1" becomes "1.2.3". With no '-' IndexOf returns -1
        // and the range throws.
        _version = informationalVersion[..informationalVersion.IndexOf('-')];
    }

    public string GetVersion()
    {
        return _version;
    }
}
