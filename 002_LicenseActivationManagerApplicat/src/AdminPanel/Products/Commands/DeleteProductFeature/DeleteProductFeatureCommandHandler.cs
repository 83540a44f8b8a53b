using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductFeature;

/// <summary>
/// Represents the handler for processing the <see cref="DeleteProductFeatureCommand"/> command.
/// </summary>
internal class DeleteProductFeatureCommandHandler : IRequestHandler<DeleteProductFeatureCommand, Result>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteProductFeatureCommandHandler"/> class.
    /// </summary>
    /// <param name="context">The application database context.</param>
    public DeleteProductFeatureCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Handles the command to remove a feature from a product.
    /// </summary>
    /// <param name="command">The command containing the product ID and feature code.</param>
    /// <param name="cancellationToken">A cancellation token to observe.</param>
    /// <returns>A result indicating success or failure of the operation.</returns>
    public async Task<Result> Handle(DeleteProductFeatureCommand command, CancellationToken cancellationToken)
    {
        // Features are loaded so RemoveFeature changes the tracked collection and the change is
        // saved.
        var product = await _context.Products
            .Include(x => x.Features)
            .FirstAsync(x => x.Id == command.ProductId, cancellationToken);

        // Only licenses of this product count; a feature with the same code on another product
        // does not block removal.
        var isUsedInLicense = await _context.Licenses
            .AnyAsync(x => x.Product.Id == command.ProductId && x.Features.Any(f => f.Code == command.Code), cancellationToken);
        if (isUsedInLicense)
        {
            // Returned before any change, so a refused removal writes nothing.
            return Result.Fail(new FeatureUsedInLicenseError());
        }

        // Called for any code that no license uses, including one the product does not have.
        product.RemoveFeature(command.Code);
        await _context.SaveChangesAsync(cancellationToken);

        return Result.Ok();
    }
}
