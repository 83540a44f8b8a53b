namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

/// <summary>
/// Marker attribute for request types only; it carries no data.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal class RequiresValidLicenseAttribute : Attribute;
