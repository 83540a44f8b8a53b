/*
 * Adds Statuses and Types collections, grouped by the license status and type enums, to the paged
 * license result.
 */
using LicenseActivationManager.Application.Common.Filtering;
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries;

public class LicensesPageDto : PageDto<LicenseDto>
{
    /// <summary>
    /// The null! initializer only silences nullable warnings, so whoever builds the page must set
    /// both collections before they are read.
    /// </summary>
    public IEnumerable<GroupDto<ELicenseStatus>> Statuses { get; set; } = null!;
    public IEnumerable<GroupDto<ELicenseType>> Types { get; set; } = null!;
}
