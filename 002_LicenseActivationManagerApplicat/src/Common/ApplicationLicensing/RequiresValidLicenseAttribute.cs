namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

/// <summary>
/// Marker attribute for methods only; it carries no data.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
internal class RequiresValidLicenseAttribute : Attribute;
