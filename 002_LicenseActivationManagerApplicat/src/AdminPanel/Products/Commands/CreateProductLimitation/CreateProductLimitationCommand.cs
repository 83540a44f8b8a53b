/*
 * Adds a limitation with a unique code and optional value bounds to an existing product and
 * returns it as a DTO. The handler loads the product with its limitations and rejects a code that
 * is already present with a LimitationAlreadyExistsError. Otherwise the product creates the
 * limitation, the change is saved, and the result is mapped.
 */
using FluentResults;
using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductLimitation;

[RequiresValidLicense]
public record CreateProductLimitationCommand(
    Guid ProductId,
    string Code,
    string Description,
    int? MinValue,
    int? MaxValue) : BaseCommand<Result<ProductLimitationDto>>;

internal class CreateProductLimitationCommandHandler : IRequestHandler<CreateProductLimitationCommand, Result<ProductLimitationDto>>
{
    private readonly IApplicationDbContext _context;
    private readonly IProductMapper _mapper;

    public CreateProductLimitationCommandHandler(IApplicationDbContext context, IProductMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    public async Task<Result<ProductLimitationDto>> Handle(CreateProductLimitationCommand command, CancellationToken cancellationToken)
    {
        // Limitations must be included for the duplicate check; FirstAsync throws when the product
        // id does not exist.
        var product = await _context.Products
            .Include(x => x.Limitations)
            .FirstAsync(x => x.Id == command.ProductId, cancellationToken);

        // Ordinal in-memory comparison: "Max" and "max" are distinct codes.
        if (product.Limitations.Any(x => x.Code == command.Code))
        {
            return Result.Fail(new LimitationAlreadyExistsError());
        }

        // Null bounds pass through unchanged; ordering is enforced only by the validator.
        var limitation = product.AddLimitation(
            command.Code,
            command.Description,
            command.MinValue,
            command.MaxValue);
        await _context.SaveChangesAsync(cancellationToken);

        return Result.Ok(_mapper.ToDto(limitation));
    }
}
