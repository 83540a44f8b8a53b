/*
 * Adds a feature with a unique code to an existing product and returns it as a DTO. The handler
 * loads the product with its features and rejects a code that is already present with a
 * FeatureAlreadyExistsError. Otherwise it lets the product create the feature, saves the change,
 * then maps the new feature.
 */
using FluentResults;
using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductFeature;

[RequiresValidLicense]
public record CreateProductFeatureCommand(
    Guid ProductId,
    string Code,
    string Description) : BaseCommand<Result<ProductFeatureDto>>;

internal class CreateProductFeatureCommandHandler : IRequestHandler<CreateProductFeatureCommand, Result<ProductFeatureDto>>
{
    private readonly IApplicationDbContext _context;
    private readonly IProductMapper _mapper;

    public CreateProductFeatureCommandHandler(IApplicationDbContext context, IProductMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    public async Task<Result<ProductFeatureDto>> Handle(CreateProductFeatureCommand command, CancellationToken cancellationToken)
    {
        // Features must be included so the duplicate check below sees them; FirstAsync throws if
        // no product has the id.
        var product = await _context.Products
            .Include(x => x.Features)
            .FirstAsync(x => x.Id == command.ProductId, cancellationToken);

        // Compared in memory with ordinal equality, so "ABC" and "abc" count as different codes.
        if (product.Features.Any(x => x.Code == command.Code))
        {
            return Result.Fail(new FeatureAlreadyExistsError());
        }

        var feature = product.AddFeature(command.Code, command.Description);
        await _context.SaveChangesAsync(cancellationToken);

        return Result.Ok(_mapper.ToDto(feature));
    }
}
