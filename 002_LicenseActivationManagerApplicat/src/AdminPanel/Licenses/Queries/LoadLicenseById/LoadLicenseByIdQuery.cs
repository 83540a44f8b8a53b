/*
 * A query for a single license DTO, looked up by Id.
 */
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadLicenseById;

public record LoadLicenseByIdQuery(Guid Id) : BaseQuery<LicenseDto>;
