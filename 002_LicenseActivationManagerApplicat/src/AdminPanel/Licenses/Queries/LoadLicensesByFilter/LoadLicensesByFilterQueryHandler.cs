/*
 * Builds one admin-panel page of licenses. Status, type and search conditions form a base query,
 * which is then ordered, paginated, loaded with product, customer, feature and limitation data,
 * and mapped to DTOs. The same unpaged base query also supplies the filtered count and the
 * per-status and per-type groups.
 */
using LicenseActivationManager.Application.AdminPanel.Licenses.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Extensions;
using LicenseActivationManager.Application.Common.Filtering;
using LicenseActivationManager.Domain.Enums;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadLicensesByFilter
{
	internal class LoadLicensesByFilterQueryHandler(IApplicationDbContext context, IApplicationLocalizer localizer, ILicenseMapper mapper)
		: IRequestHandler<LoadLicensesByFilterQuery, LicensesPageDto>
	{
		private readonly IApplicationDbContext _context = context;
		private readonly IApplicationLocalizer _localizer = localizer;
		private readonly ILicenseMapper _mapper = mapper;

		public async Task<LicensesPageDto> Handle(LoadLicensesByFilterQuery query, CancellationToken cancellationToken)
		{
			// Filter's searching, ordering and pagination are all read below, so a null filter is
			// rejected here first.
			ArgumentNullException.ThrowIfNull(query.Filter, nameof(query.Filter));

			var filteredQuery = _context.Licenses
				.WhereIf(query.Statuses.Any(), x => query.Statuses.Contains(x.Status))
				.WhereIf(query.Types.Any(), x => query.Types.Contains(x.Type))
				.AddSearching(query.Filter.Searching);

			// Mapping to DTOs runs in memory after ToListAsync, on untracked entities.
			LicensesPageDto page = new() 
			{ 
				Items = (await filteredQuery
					.AddOrdering(query.Filter.Ordering)
					.AddPagination(query.Filter.Pagination)
					.Include(x => x.Product).ThenInclude(p => p.Features)
					.Include(x => x.Product).ThenInclude(p => p.Limitations)
					.Include(x => x.Customer)
					.Include(x => x.Limitations)
					.Include(x => x.Features)
					.AsNoTracking()
					.ToListAsync(cancellationToken))
					.Select(x => _mapper.ToDto(x))
					.ToList() 
			};

			// The count comes from the query before ordering and pagination, so it covers every
			// match, not just this page. TotalItemsCount ignores all conditions.
			page.FilteredItemsCount = await filteredQuery.CountAsync(cancellationToken);
            page.TotalItemsCount = await _context.Licenses.CountAsync(cancellationToken);
			
			// Only statuses found among the filtered licenses get a group. Count is measured
			// within the filter and Total across all licenses, so 3 of 10 Active licenses matching
			// gives Count 3 and Total 10.
			page.Statuses = await filteredQuery
				.GroupBy(x => x.Status)
				.Select(x => new GroupDto<ELicenseStatus>() 
				{ 
					Id = x.Key, 
					Name = _localizer.Localize($"common.admin_panel.license.status_{x.Key.ToString().ToLower()}"), 
					Count = x.Count(), 
					Total = _context.Licenses.Count(y => (int)y.Status == (int)x.Key)
				}).ToListAsync(cancellationToken);
			
			page.Types = await filteredQuery
				.GroupBy(x => x.Type)
				.Select(x => new GroupDto<ELicenseType>() 
				{ 
					Id = x.Key, 
					Name = _localizer.Localize($"common.admin_panel.license.type_{x.Key.ToString().ToLower()}"), 
					Count = x.Count(),
					Total = _context.Licenses.Count(y => (int)y.Type == (int)x.Key)
				}).ToListAsync(cancellationToken);

			return page;
		}
	}
}
