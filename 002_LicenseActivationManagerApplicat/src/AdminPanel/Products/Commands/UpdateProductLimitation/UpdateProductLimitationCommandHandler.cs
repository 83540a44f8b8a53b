/*
 * Updates a product limitation's description and min/max bounds after checking that no existing
 * license of the product holds a value outside the new bounds, then saves and returns the mapped
 * limitation.
 */
using FluentResults;

using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Domain;

using MediatR;

using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductLimitation;

internal class UpdateProductLimitationCommandHandler(IApplicationDbContext context, IProductMapper mapper) :
    IRequestHandler<UpdateProductLimitationCommand, Result<ProductLimitationDto>>
{
    public async Task<Result<ProductLimitationDto>> Handle(UpdateProductLimitationCommand command,
        CancellationToken cancellationToken)
    {
        // FirstAsync throws for an unknown product id; only an unknown limitation code yields a
        // failed Result.
        var product = await context.Products
            .Include(x => x.Limitations)
            .FirstAsync(x => x.Id == command.ProductId, cancellationToken);

        if (product.Limitations.FirstOrDefault(x => x.Code == command.Code) is null)
        {
            return Result.Fail("Product limitation not found");
        }

        // Collapses all license values for this product and code into one row with their lowest
        // and highest value; the result is null when no license carries the code.
        var minMaxValues = await context.Licenses
            .Where(x => x.Product.Id == command.ProductId)
            .SelectMany(x => x.Limitations)
            .Where(x => x.Code == command.Code)
            .GroupBy(x => x.Code)
            .Select(x => new
            {
                MinValue = x.Min(l => l.Value),
                MaxValue = x.Max(l => l.Value)
            })
            .FirstOrDefaultAsync(cancellationToken);

        if (minMaxValues is not null)
        {
            // A null bound is not checked; e.g. with licenses holding 5 and 20, a new MinValue of
            // 10 fails reporting 5, and a new MaxValue of 15 fails reporting 20.
            if (command.MinValue.HasValue && minMaxValues.MinValue < command.MinValue)
            {
                return Result.Fail(new LimitationMinValueViolationError(minMaxValues.MinValue));
            }

            if (command.MaxValue.HasValue && minMaxValues.MaxValue > command.MaxValue)
            {
                return Result.Fail(new LimitationMaxValueViolationError(minMaxValues.MaxValue));
            }
        }

        product.UpdateLimitationDescription(command.Code, command.Description);
        product.UpdateLimitationConstraints(command.Code, command.MinValue, command.MaxValue);

        await context.SaveChangesAsync(cancellationToken);

        var limitation = product.Limitations.First(x => x.Code == command.Code);
        return Result.Ok(mapper.ToDto(limitation));
    }
}
