/*
 * Applies an update command to one stored customer: it loads the customer by Id, refuses the
 * change when another customer already has the requested name, overwrites every field, sets the
 * active state and saves. The result is either a failure carrying the duplicate-name error or the
 * saved customer mapped to a DTO.
 */
namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.UpdateCustomer;

using Common;
using FluentResults;
using Mapper;
using MediatR;
using Microsoft.EntityFrameworkCore;

internal class UpdateCustomerCommandHandler : IRequestHandler<UpdateCustomerCommand, Result<CustomerDto>>
{
    private readonly IApplicationDbContext _context;
    private readonly ICustomerMapper _mapper;

    public UpdateCustomerCommandHandler(IApplicationDbContext context, ICustomerMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    public async Task<Result<CustomerDto>> Handle(UpdateCustomerCommand command, CancellationToken cancellationToken)
    {
        // FirstAsync throws when no customer has this Id, so an unknown Id ends in an exception
        // rather than a failed Result.
        var customer = await _context.Customers
            .FirstAsync(x => x.Id == command.Id, cancellationToken);

        // Excluding the customer's own Id lets a save that keeps the current name pass.
        if (await _context.Customers.AnyAsync(x => x.Name == command.Name && x.Id != command.Id, cancellationToken))
        {
            return Result.Fail(new CustomerAlreadyExistsError());
        }

        customer.UpdateName(command.Name);
        customer.UpdateEmail(command.Email);
        customer.UpdatePhone(command.Phone);
        customer.UpdateAddress(command.AddressLinePrimary, command.AddressLineSecondary, command.StreetNumber,
            command.PostalCode, command.City, command.Country, command.StateOrRegion);
        customer.UpdateNote(command.Note);

        if (command.Active)
        {
            customer.Activate();
        }
        else
        {
            customer.Deactivate();
        }

        await _context.SaveChangesAsync(cancellationToken);
        return Result.Ok(_mapper.ToDto(customer));
    }
}
