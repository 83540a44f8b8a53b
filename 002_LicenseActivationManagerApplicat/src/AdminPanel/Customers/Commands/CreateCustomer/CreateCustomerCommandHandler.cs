/*
 * Creates one customer after two checks that each end with a failed Result instead of an
 * exception. The handler compares the stored customer count with the license's MaxCustomers, then
 * rejects a Name that already exists. Only then does it build the entity with a generated id, copy
 * the optional fields onto it through its update methods, save it, and map it to a DTO. Validation
 * of field lengths is declared in CreateCustomerCommandValidator.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using FluentResults;

using LicenseActivationManager.Application.AdminPanel.Customers.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;

using MediatR;

using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.CreateCustomer;

internal class CreateCustomerCommandHandler
    : IRequestHandler<CreateCustomerCommand, Result<CustomerDto>>
{
    private readonly IApplicationDbContext _context;

    private readonly IUniqueIdentifierGenerator _uniqueIdentifierGenerator;

    private readonly IApplicationLicenseProvider _applicationLicenseProvider;

    private readonly ICustomerMapper _mapper;

    public CreateCustomerCommandHandler(
        IApplicationDbContext context,
        IUniqueIdentifierGenerator uniqueIdentifierGenerator,
        IApplicationLicenseProvider applicationLicenseProvider,
        ICustomerMapper mapper)
    {
        _context = context;
        _uniqueIdentifierGenerator = uniqueIdentifierGenerator;
        _applicationLicenseProvider = applicationLicenseProvider;
        _mapper = mapper;
    }

    public async Task<Result<CustomerDto>> Handle(
        CreateCustomerCommand command,
        CancellationToken cancellationToken)
    {
        // Both numbers are read on every call: the count from the database and the cap from the
        // current license.
        int currentCustomersCount = await _context.Customers.CountAsync(cancellationToken);
        int maxCustomers = _applicationLicenseProvider.GetLicense().MaxCustomers;

        // Uses >= so creation stops once the count reaches the cap. For example, 10 stored
        // customers with MaxCustomers 10 fail, while 9 with a cap of 10 pass. A cap of 0 rejects
        // every create.
        if (currentCustomersCount >= maxCustomers)
        {
            return Result.Fail(new MaxCustomerLimitReachedError(
                currentCustomersCount,
                maxCustomers));
        }

        // Matches existing customers on Name equality only. The other fields play no part in the
        // duplicate check.
        var exists = await _context.Customers
            .AnyAsync(x => x.Name == command.Name, cancellationToken);
        if (exists)
        {
            return Result.Fail(new CustomerAlreadyExistsError());
        }
        // The entity is constructed with only id and name. Every optional field is then applied
        // through the entity's own update methods.
        var customer = new Domain.Customer(
            _uniqueIdentifierGenerator.Get(),
            command.Name);
        customer.UpdateEmail(command.Email);
        customer.UpdatePhone(command.Phone);
        // Arguments go in the order UpdateAddress declares, which is not the order of the
        // command's properties.
        customer.UpdateAddress(
            command.AddressLinePrimary,
            command.AddressLineSecondary,
            command.StreetNumber,
            command.PostalCode,
            command.City,
            command.Country,
            command.StateOrRegion);
        customer.UpdateNote(command.Note);
        _context.Customers.Add(customer);
        // Nothing is written before this call, so a failed check above leaves the database
        // untouched.
        await _context.SaveChangesAsync(cancellationToken);
        return Result.Ok(_mapper.ToDto(customer));
    }
}
