/*
 * Deletes a customer together with every license whose Customer has that Id. Both removals are
 * staged and then written by one SaveChangesAsync call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using FluentResults;

using LicenseActivationManager.Application.Common;

using MediatR;

using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.DeleteCustomer;

internal class DeleteCustomerCommandHandler
    : IRequestHandler<DeleteCustomerCommand, Result>
{
    private readonly IApplicationDbContext _context;

    public DeleteCustomerCommandHandler(
        IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<Result> Handle(
        DeleteCustomerCommand command,
        CancellationToken cancellationToken)
    {
        // FirstAsync throws when no customer has this Id, so an unknown Id ends in an exception
        // rather than a failed Result.
        var customer = await _context
            .Customers.FirstAsync(x => x.Id == command.Id, cancellationToken);
        var licenses = await _context
            .Licenses
            .Where(x => x.Customer.Id == command.Id)
            .ToListAsync(cancellationToken);
        // The licenses are staged for removal along with the customer, so none is left pointing at
        // the deleted customer.
        _context.Licenses.RemoveRange(licenses);
        _context.Customers.Remove(customer);
        await _context.SaveChangesAsync(cancellationToken);
        return Result.Ok();
    }
}
