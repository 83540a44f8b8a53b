/*
 * Packages license status and type selections with a common Filter object into a query whose
 * answer is a LicensesPageDto.
 */
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Filtering;
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadLicensesByFilter;

/// <summary>
/// As a positional record, two queries compare equal only when their sequence references match, not
/// their contents.
/// </summary>
public record LoadLicensesByFilterQuery(
    IEnumerable<ELicenseStatus> Statuses,
    IEnumerable<ELicenseType> Types,
    Filter Filter
    ) : BaseQuery<LicensesPageDto>;
