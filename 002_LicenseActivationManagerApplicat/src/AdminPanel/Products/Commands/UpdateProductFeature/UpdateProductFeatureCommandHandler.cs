/*
 * Loads the product with its features, rejects an unknown feature code, changes that feature's
 * description through the product, saves, and returns the mapped feature.
 */
using FluentResults;

using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Domain;

using MediatR;

using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductFeature;

internal class UpdateProductFeatureCommandHandler(IApplicationDbContext context, IProductMapper mapper) :
        IRequestHandler<UpdateProductFeatureCommand, Result<ProductFeatureDto>>
{
    public async Task<Result<ProductFeatureDto>> Handle(UpdateProductFeatureCommand command,
        CancellationToken cancellationToken)
    {
        // FirstAsync throws when no product has this id, so an unknown product ends in an
        // exception rather than a failed Result.
        var product = await context.Products
            .Include(x => x.Features)
            .FirstAsync(x => x.Id == command.ProductId, cancellationToken);

        if (product.Features.FirstOrDefault(x => x.Code == command.Code) is null)
        {
            return Result.Fail("Product feature not found");
        }

        product.UpdateFeatureDescription(command.Code, command.Description);

        await context.SaveChangesAsync(cancellationToken);
        
        // Reads the feature again after saving so the returned DTO reflects the updated entity.
        var feature = product.Features.First(x => x.Code == command.Code);

        return Result.Ok(mapper.ToDto(feature));
    }
}
