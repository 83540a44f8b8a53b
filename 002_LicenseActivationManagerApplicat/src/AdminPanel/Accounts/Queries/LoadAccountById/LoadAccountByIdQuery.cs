/*
 * Defines a mediator query for one account by Id, together with its handler. The handler reads the
 * matching account without change tracking and maps it to a DTO. It returns null when no account
 * has that Id.
 */
using Microsoft.EntityFrameworkCore;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.AdminPanel.Accounts.Mapper;
using MediatR;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Queries.LoadAccountById;

public record LoadAccountByIdQuery(
    Guid Id
    ) : BaseQuery<AccountDto>;

internal class LoadAccountByIdQueryHandler(IApplicationDbContext context, IAccountMapper mapper) : IRequestHandler<LoadAccountByIdQuery, AccountDto?>
{
    public async Task<AccountDto?> Handle(LoadAccountByIdQuery query, CancellationToken cancellationToken)
    {
        // AsNoTracking keeps the loaded entity out of the context's change tracker, since this
        // handler only maps the entity and never saves it.
        var item = await context.Accounts
            .AsNoTracking()
            .FirstOrDefaultAsync(x => x.Id == query.Id, cancellationToken);

        return item is null ? null : mapper.ToDto(item);
    }
}
