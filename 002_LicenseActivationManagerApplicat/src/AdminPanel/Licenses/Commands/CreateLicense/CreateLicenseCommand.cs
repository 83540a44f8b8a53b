/*
 * Creates a license and returns it as a LicenseDto. It checks, in this order: the cap on the total
 * number of licenses set by the application's own license, that the product and customer exist,
 * and that the activation key is not already used. It then builds the License with a generated id,
 * adds the requested features and limitations, and saves. The cap and a duplicate key come back as
 * failed Results, while a missing product or customer throws from FirstAsync.
 */
using FluentResults;
using LicenseActivationManager.Application.AdminPanel.Licenses.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Domain;
using LicenseActivationManager.Domain.Enums;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.CreateLicense;

[RequiresValidLicense]
public record CreateLicenseCommand(
    Guid ProductId, 
    Guid CustomerId, 
    string ActivationKey,
    DateTime? ExpirationDateTime,
    string? Note,
    List<string> Features,
    List<KeyValuePair<string, int>> Limitations) : BaseCommand<Result<LicenseDto>>;

internal class CreateLicenseCommandHandler 
    : IRequestHandler<CreateLicenseCommand, Result<LicenseDto>>
{
    private readonly IApplicationDbContext _context;
    private readonly IUniqueIdentifierGenerator _uniqueIdentifierGenerator;
    private readonly ILicenseMapper _mapper;
    private readonly IApplicationLicenseProvider _applicationLicenseProvider;

    public CreateLicenseCommandHandler(
        IApplicationDbContext context, 
        IUniqueIdentifierGenerator uniqueIdentifierGenerator,
        ILicenseMapper mapper, 
        IApplicationLicenseProvider applicationLicenseProvider)
    {
        _context = context;
        _uniqueIdentifierGenerator = uniqueIdentifierGenerator;
        _mapper = mapper;
        _applicationLicenseProvider = applicationLicenseProvider;
    }

    public async Task<Result<LicenseDto>> Handle(CreateLicenseCommand command, CancellationToken cancellationToken)
    {
        var currentLicensesCount = await _context.Licenses.CountAsync(cancellationToken);
        var maxLicensesCount = _applicationLicenseProvider.GetLicense().MaxLicenses;
        
        // Creation is allowed only while fewer licenses exist than the maximum. For example, with
        // MaxLicenses 10 and 10 stored licenses, 10 >= 10 fails; with 9 stored licenses, it goes
        // on.
        if (currentLicensesCount >= maxLicensesCount)
        {
            return Result.Fail(new MaxLicenseLimitReachedError(currentLicensesCount, maxLicensesCount));
        }
        
        // The product's Features and Limitations are loaded with it, so they are filled in on the
        // entity passed to the License constructor.
        var product = await _context.Products
            .Include(x => x.Features)
            .Include(x => x.Limitations)
            .FirstAsync(x => x.Id == command.ProductId, cancellationToken);

        var customer = await _context.Customers.FirstAsync(x => x.Id == command.CustomerId, cancellationToken);

        // The key check runs after the product and customer lookups, so a missing product or
        // customer throws before a duplicate key is reported.
        var exists = await _context.Licenses.AnyAsync(x => x.ActivationKey == command.ActivationKey, cancellationToken);
        if (exists)
        {
            return Result.Fail(new LicenseActivationKeyAlreadyExistsError());
        }
        
        var license = new License(
            _uniqueIdentifierGenerator.Get(), 
            product,
            customer,
            command.ActivationKey,
            command.ExpirationDateTime,
            command.Note);

        foreach (var feature in command.Features)
        {
            license.AddFeature(feature);
        }
        
        foreach (var limitation in command.Limitations)
        {
            license.AddLimitation(limitation.Key, limitation.Value);
        }

        // Add only stages the new entity, and nothing is written until SaveChangesAsync. Because
        // of this, each earlier Fail return leaves the database unchanged.
        _context.Licenses.Add(license);
        await _context.SaveChangesAsync(cancellationToken);
        
        // Mapping happens after saving, so the DTO shows the entity as it was persisted.
        return Result.Ok(_mapper.ToDto(license));
    }
}
